/*
 * Drives one character's desk, meeting and pair-programming poses each frame from Gameplay's
 * static flags. Start records the seat position and starts the typing loop. Update then either
 * sends the character back to its desk when terminarReuniao is set, or, while the game is not
 * stopped, places the character once per meeting at a fixed spot, guarded by the three private
 * flags. During the end-of-project meeting it also rolls a random angry state.
 * setPersonagemSelecionado passes the selection to ControlePersonagens and updates the marker
 * renderer and the name and role labels. Clients and the executive are reached through
 * ControlePersonagens' static references, which its Start must fill first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof(ThirdPersonCharacter))]
	[RequireComponent(typeof(UnityEngine.NavMeshAgent))]
	public class ControlePersonagem : MonoBehaviour
	{
		
		private Animator animator;
		private ThirdPersonCharacter m_Character;
		private Transform m_Cam;
		private Vector3 m_CamForward;
		private Vector3 m_Move;
		private bool m_Jump;
		/// <summary>
		/// Desk position captured in Start. Returning to the desk restores it, and every meeting
		/// spot reuses its y.
		/// </summary>
		private Vector3 posSentar;
		
		/// <summary>
		/// One-shot guards so each meeting placement runs once. terminarReuniao clears
		/// reuniaoInicio and reuniaoSem but not reuniaoFim.
		/// </summary>
		private bool reuniaoInicio;
		private bool reuniaoFim;
		private bool reuniaoSem;
		
		/// <summary>
		/// Seconds accumulated toward limiteTempo; a limiteTempo of 0 means a new limit must be
		/// drawn.
		/// </summary>
		private float tempo;
		private float limiteTempo;
		
		private void Start ()
		{
			
			// get the transform of the main camera
			if (Camera.main != null) {
				m_Cam = Camera.main.transform;
			} else {
				Debug.LogWarning (
					"Warning: no main camera found. Third person character needs a Camera tagged \"MainCamera\", for camera-relative controls.");
			}
			
			m_Character = GetComponent<ThirdPersonCharacter> ();
			animator = GetComponent<Animator> ();
			
			if (!CompareTag ("Cliente1") && !CompareTag ("Cliente2")) {
				// A random normalized start time puts each character's typing loop at a different
				// point; clients are excluded.
				animator.Play ("Escrevendo", 0, Random.Range (0f, 1f));
			}
			posSentar = GetComponent<Transform> ().position;
			reuniaoInicio = false;
			reuniaoFim = false;
			reuniaoSem = false;
			tempo = 0;
			
		}
		
		/// <summary>
		/// Clicking any programmer advances through the programmers, clicking either client toggles
		/// between the two clients, and any other character selects itself. The previous
		/// selection's child MeshRenderer is turned off first and the new one's is turned on at the
		/// end. mO is assigned in every branch, so the final enable always has a target. The next
		/// character is found by tag, so it must be active.
		/// </summary>
		public void setPersonagemSelecionado ()
		{
			
			ThirdPersonCharacter pOld = ControlePersonagens.getPersonagemSelecionado ();
			MeshRenderer mO;
			
			//Up to newest character lose the blip
			if (pOld != null) {
				// Only the first MeshRenderer among the children is used as the selection marker.
				mO = pOld.GetComponentInChildren<MeshRenderer> ();
				mO.enabled = false;
			}
			
			GameObject obj1 = GameObject.FindGameObjectWithTag ("TextoCargoPersonagem");
			
			Text textCargoP = null;
			if (obj1 != null) {
				textCargoP = obj1.GetComponent<Text> ();
			}
			
			
			GameObject obj2 = GameObject.FindGameObjectWithTag ("TextoNomePersonagem");
			
			Text textNomeP = null;
			if (obj2 != null) {
				textNomeP = obj2.GetComponent<Text> ();
			}
			
			//Down to newest character blip
			if (CompareTag ("Programador1") || CompareTag ("Programador2") || CompareTag ("Programador3") || CompareTag ("Programador4")) {
				ThirdPersonCharacter pNew;
				// Programmer order 1→2→3→4→1; no current selection, or one outside the group,
				// jumps to Programador1.
				if (pOld != null && pOld.CompareTag ("Programador1")) {
					pNew = GameObject.FindGameObjectWithTag ("Programador2").GetComponent<ThirdPersonCharacter> ();
				} else if (pOld != null && pOld.CompareTag ("Programador2")) {
					pNew = GameObject.FindGameObjectWithTag ("Programador3").GetComponent<ThirdPersonCharacter> ();
				} else if (pOld != null && pOld.CompareTag ("Programador3")) {
					pNew = GameObject.FindGameObjectWithTag ("Programador4").GetComponent<ThirdPersonCharacter> ();
				} else {
					pNew = GameObject.FindGameObjectWithTag ("Programador1").GetComponent<ThirdPersonCharacter> ();
				}
				ControlePersonagens.setPersonagemSelecionado (pNew);
				mO = pNew.GetComponentInChildren<MeshRenderer> ();
				
				
				if (textCargoP != null) {
					textCargoP.text = pNew.GetComponent<SetAttrsPersonagens> ().getFuncao ();
				}
				if (textNomeP != null) {
					textNomeP.text = pNew.GetComponent<SetAttrsPersonagens> ().getNome ();
				}
				
			} else if (CompareTag ("Cliente1") || CompareTag ("Cliente2")) {
				ThirdPersonCharacter pNew;
				if (pOld != null && pOld.CompareTag ("Cliente1")) {
					pNew = GameObject.FindGameObjectWithTag ("Cliente2").GetComponent<ThirdPersonCharacter> ();
				} else {
					pNew = GameObject.FindGameObjectWithTag ("Cliente1").GetComponent<ThirdPersonCharacter> ();
				}
				ControlePersonagens.setPersonagemSelecionado (pNew);
				mO = pNew.GetComponentInChildren<MeshRenderer> ();
				
				
				if (textCargoP != null) {
					textCargoP.text = pNew.GetComponent<SetAttrsPersonagens> ().getFuncao ();
				}
				if (textNomeP != null) {
					textNomeP.text = pNew.GetComponent<SetAttrsPersonagens> ().getNome ();
				}
			} else {
				ControlePersonagens.setPersonagemSelecionado (m_Character);
				mO = m_Character.GetComponentInChildren<MeshRenderer> ();
				
				if (textCargoP != null) {
					textCargoP.text = m_Character.GetComponent<SetAttrsPersonagens> ().getFuncao ();
				}
				if (textNomeP != null) {
					textNomeP.text = m_Character.GetComponent<SetAttrsPersonagens> ().getNome ();
				}
			}
			mO.enabled = true;
		}
		
		private void Update ()
		{
			// This branch runs on every frame that the flag is set, for every character. Each such
			// frame puts the character back at its desk facing 90 degrees and increments
			// qtdTerminaramReuniao by one.
			if (Gameplay.terminarReuniao) {
				animator.SetBool ("Sentar", true);
				animator.SetBool ("ReuniaoSemanal", false);
				animator.SetBool ("ReuniaoInicial", false);
				
				if (!CompareTag ("Cliente1") && !CompareTag ("Cliente2")) {
					animator.Play ("Escrevendo", 0, Random.Range (0f, 1f));
				}
			
				m_Character.transform.position = posSentar;
				m_Character.transform.rotation = Quaternion.Euler (0, 90, 0);
				
				Gameplay.cameraValue = 5;
				reuniaoSem = false;
				reuniaoInicio = false;
				Gameplay.qtdTerminaramReuniao++;
				
				// Clients and the executive get their meeting flags cleared and are hidden. Every
				// character runs this, but the activeSelf checks mean only the first character to
				// see them active does the work.
				if (ControlePersonagens.cliente1.activeSelf == true) {
					ControlePersonagens.cliente1.GetComponent<Animator> ().SetBool ("ReuniaoInicial", false);
					ControlePersonagens.cliente1.GetComponent<Animator> ().SetBool ("ReuniaoFimProjeto", false);
					ControlePersonagens.cliente1.SetActive (false);
				}
				if (ControlePersonagens.cliente2.activeSelf == true) {
					ControlePersonagens.cliente2.GetComponent<Animator> ().SetBool ("ReuniaoInicial", false);
					ControlePersonagens.cliente2.GetComponent<Animator> ().SetBool ("ReuniaoFimProjeto", false);
					ControlePersonagens.cliente2.SetActive (false);
				}
				if (ControlePersonagens.executivo.activeSelf == true) {
					ControlePersonagens.executivo.GetComponent<Animator> ().SetBool ("ReuniaoInicial", false);
					ControlePersonagens.executivo.SetActive (false);
				}
				
				
			} else if (!Gameplay.stop) {
				// Meeting transitions start only from the Escrevendo state, so a character in
				// another animation waits until it returns there.
				if (animator.GetCurrentAnimatorStateInfo (0).IsName ("Escrevendo")) {
					if (Gameplay.reuniaoFimProjeto && !reuniaoFim) {
						animator.SetBool ("Sentar", false);
						animator.SetBool ("ReuniaoFimProjeto", true);
					} else if (Gameplay.reuniaoSemanal) {
						// The architect and the interaction designer keep Sentar true, so they do
						// not stand up for the weekly meeting.
						if (!(CompareTag ("Arquiteto") || CompareTag ("DesignerInteracao"))) {
							animator.SetBool ("Sentar", false);
						}
						animator.SetBool ("ReuniaoSemanal", true);
						//Sair da mesa/Falar
						
					} else if (Gameplay.reuniaoInicial && !reuniaoInicio) {
						
						Vector3 destino = new Vector3 ();
						Quaternion rotacao = Quaternion.Euler (0, 0, 0);
						if (CompareTag ("GerenteProjeto")) {
							destino.Set (0.006f, posSentar.y, 2.216f);
							rotacao = Quaternion.Euler (0, 15.26f, 0);
							m_Character.transform.position = destino;
							m_Character.transform.rotation = rotacao;
							animator.Play ("SentadoFalandoDireita2", 0, Random.Range (0f, 10f));
						} else if (CompareTag ("RedatorTecnico")) {
							destino.Set (0.5627159f, posSentar.y, 2.02f);
							rotacao = Quaternion.Euler (0, 16.33f, 0);
							m_Character.transform.position = destino;
							m_Character.transform.rotation = rotacao;
						}
						Gameplay.cameraValue = 6;
												
						animator.SetBool ("ReuniaoInicial", true);
						reuniaoInicio = true;
					} else if (Gameplay.programacaoPar) {
						// Only Programador3 and Programador1 take part; other characters are
						// untouched by pair programming.
						if (CompareTag ("Programador3")) {
							animator.SetBool ("ProgramacaoPar", true);
							m_Character.transform.position = new Vector3 (-0.913f, posSentar.y, -1.567f);
							m_Character.transform.rotation = Quaternion.Euler (0, 110, 0);
							animator.Play ("SentadoParado", 0, 0);
						} else if (CompareTag ("Programador1")) {
							animator.SetBool ("ProgramacaoPar", true);
							m_Character.transform.position = new Vector3 (-3.507264f, posSentar.y, -1.551249f);
							m_Character.transform.rotation = Quaternion.Euler (0, 113.5365f, 0);
							animator.Play ("SentadoParado", 0, 0);
						}
					}
				}
				
				// The end of pair programming is detected when the animator bool is still set
				// after Gameplay.programacaoPar has cleared. The character is then restored to its
				// desk pose.
				if (!Gameplay.programacaoPar && animator.GetBool ("ProgramacaoPar")) {
					animator.SetBool ("ProgramacaoPar", false);
					m_Character.transform.position = posSentar;
					m_Character.transform.rotation = Quaternion.Euler (0, 90, 0);
					animator.Play ("Escrevendo", 0, Random.Range (0f, 1f));
				}
			
				//Em reunião final de projeto:
				if (reuniaoFim) {
					
					tempo += Time.deltaTime;
					
					float value;
					
					if (CompareTag ("Cliente1") || CompareTag ("Cliente2")) {
						// Example: if the five values are each 60, they sum to 300, giving value
						// 0.6, so each check turns Bravo on with probability about 0.4.
						// Non-clients use 0.75, a chance of about 0.25. A sum of 500 or more never
						// turns Bravo on.
						value = ((Gameplay.comunicacao + Gameplay.coragem + Gameplay.feedback + Gameplay.respeito + Gameplay.simplicidade) / 500f);
					} else {
						value = 0.75f;
					}
					
					if (limiteTempo == 0) {
						// The limit is drawn once as each wait begins; anger checks come sooner
						// (3 to 7.5 s) than calm ones (19 to 26.5 s).
						if (animator.GetBool ("Bravo")) {
							limiteTempo = Random.Range (3f, 7.5f);
						} else {
							limiteTempo = Random.Range (19f, 26.5f);
						}
					}
					
					if (tempo >= limiteTempo) {
						// Bravo is cleared before each roll, so it is re-decided rather than
						// latched. Resetting both counters makes the next wait draw a new limit,
						// whose range depends on the new Bravo.
						animator.SetBool ("Bravo", false);
						if (Random.Range (0f, 1f) <= 1f - value) {
							animator.SetBool ("Bravo", true);
						}
						tempo = 0;
						limiteTempo = 0;
					}
				}
			
			
				// EmPe is reached after a character leaves the seat; meeting placement happens
				// from here, once per meeting.
				if (animator.GetCurrentAnimatorStateInfo (0).IsName ("EmPe")) {
					if (animator.GetBool ("ReuniaoFimProjeto")) {
						if (!reuniaoFim) {
							Vector3 destino = new Vector3 ();
							Quaternion rotacao = Quaternion.Euler (0, 0, 0);
							Gameplay.cameraValue = 6;
							if (CompareTag ("Programador1")) {
								destino.Set (2.467f, posSentar.y, 2.433f);
								rotacao = Quaternion.Euler (0, 314, 0);
							} else if (CompareTag ("Programador2")) {
								destino.Set (2.785f, posSentar.y, 2.907f);
								rotacao = Quaternion.Euler (0, 300.95f, 0);
							} else if (CompareTag ("Programador3")) {
								destino.Set (3.527f, posSentar.y, 2.595f);
								rotacao = Quaternion.Euler (0, 329.59f, 0);
							} else if (CompareTag ("Programador4")) {
								destino.Set (3.69f, posSentar.y, 3.257f);
								rotacao = Quaternion.Euler (0, 322, 0);
							} else if (CompareTag ("AnalistaTeste")) {
								destino.Set (1.904f, posSentar.y, 2.097f);
								rotacao = Quaternion.Euler (0, 345, 0);
							} else if (CompareTag ("Arquiteto")) {
								destino.Set (0.006f, posSentar.y, 2.216f);
								rotacao = Quaternion.Euler (0, 15.26f, 0);
							} else if (CompareTag ("DesignerInteracao")) {
								// DesignerInteracao keeps the identity rotation set just above.
								destino.Set (1.233f, posSentar.y, 1.964f);
							} else if (CompareTag ("GerenteProjeto")) {
								destino.Set (2.635f, posSentar.y, 5.606f);
								rotacao = Quaternion.Euler (0, 180, 0);
							} else {
								destino.Set (0.5627159f, posSentar.y, 2.02f);
								rotacao = Quaternion.Euler (0, 16.33f, 0);
							}
							m_Character.transform.position = destino;
							m_Character.transform.rotation = rotacao;
							// GerenteProjeto stays standing and talks; everyone else sits, and
							// RedatorTecnico types while seated.
							if (!CompareTag ("GerenteProjeto")) {
								if (CompareTag ("RedatorTecnico")) {
									animator.Play ("Escrevendo", 0, Random.Range (0.0f, 10));
								} else {
									animator.Play ("SentadoParado", 0, Random.Range (0.0f, 10));
								}
								
								animator.SetBool ("Sentar", true);
							} else {
								animator.Play ("FalandoEmPe1", 0, 0);
							}
							// Setting this also starts the angry-state timer above and the client
							// activation below.
							reuniaoFim = true;
						}
					} else if (animator.GetBool ("ReuniaoSemanal")) {
						if (!reuniaoSem) {
							Vector3 destino = new Vector3 ();
							Quaternion rotacao = Quaternion.Euler (0, 0, 0);
							Gameplay.cameraValue = 7;
							if (!(CompareTag ("Arquiteto") || CompareTag ("DesignerInteracao"))) {
								if (CompareTag ("Programador1")) {
									destino.Set (-2.2f, posSentar.y, 5.57f);
									rotacao = Quaternion.Euler (0, 180, 0);
									animator.Play ("SentadoFalandoEsquerda2", 0, Random.Range (0f, 100f));
									animator.SetBool ("Sentar", true);
								} else if (CompareTag ("Programador2")) {
									destino.Set (-1.35f, posSentar.y, 5.57f);
									rotacao = Quaternion.Euler (0, 180, 0);
									animator.Play ("SentadoFalandoDireita2", 0, Random.Range (0f, 100f));
									animator.SetBool ("Sentar", true);
								} else if (CompareTag ("Programador3")) {
									destino.Set (-0.45f, posSentar.y, 5.57f);
									rotacao = Quaternion.Euler (0, 180, 0);
									animator.Play ("SentadoParado", 0, Random.Range (0f, 10f));
									animator.SetBool ("Sentar", true);
								} else if (CompareTag ("Programador4")) {
									destino.Set (-3.4f, posSentar.y, 4f);
									rotacao = Quaternion.Euler (0, 120, 0);
									// Programador4 goes to the water cooler with Bebedouro set;
									// GerenteProjeto plays Bebendo with Bebedouro cleared.
									animator.Play ("FalandoBebedouro", 0, 0);
									animator.SetBool ("Bebedouro", true);
								} else if (CompareTag ("AnalistaTeste")) {
									destino.Set (-3.4f, posSentar.y, 2.9f);
									rotacao = Quaternion.Euler (0, 40, 0);
									animator.Play ("SentadoFalandoEsquerda2", 0, Random.Range (0f, 10f));
									animator.SetBool ("Sentar", true);
								} else if (CompareTag ("GerenteProjeto")) {
									destino.Set (-2.5f, posSentar.y, 4.2f);
									rotacao = Quaternion.Euler (0, 180, 0);
									animator.Play ("Bebendo", 0, 0);
									animator.SetBool ("Bebedouro", false);
								} else {
									destino.Set (-2.5f, posSentar.y, 3.3f);
									rotacao = Quaternion.Euler (0, 320, 0);
									animator.Play ("FalandoEmPe2", 0, 0);									
								}
							}
							m_Character.transform.position = destino;
							m_Character.transform.rotation = rotacao;
							reuniaoSem = true;
						}

					}
				}
				
				//Criar os personagens em outros lugares em reunião inicial (uso sem sair da mesa)
				if (reuniaoInicio) {
					if (ControlePersonagens.cliente1.activeSelf == false) {
						ControlePersonagens.cliente1.SetActive (true);
						ControlePersonagens.cliente1.GetComponent<Animator> ().SetBool ("Sentar", true);
						ControlePersonagens.cliente1.GetComponent<Animator> ().SetBool ("ReuniaoInicial", true);
						ControlePersonagens.cliente1.GetComponent<Animator> ().Play ("SentadoParado", 0, Random.Range (0f, 10));
						ControlePersonagens.cliente1.transform.position = new Vector3 (1.904f, posSentar.y, 2.097f);
					}
					if (ControlePersonagens.cliente2.activeSelf == false) {
						ControlePersonagens.cliente2.SetActive (true);
						ControlePersonagens.cliente2.GetComponent<Animator> ().SetBool ("Sentar", true);
						ControlePersonagens.cliente2.GetComponent<Animator> ().SetBool ("ReuniaoInicial", true);							
						ControlePersonagens.cliente2.GetComponent<Animator> ().Play ("SentadoFalandoEsquerda2", 0, Random.Range (0f, 10));			
						ControlePersonagens.cliente2.transform.position = new Vector3 (2.467f, posSentar.y, 2.433f);
						ControlePersonagens.cliente2.transform.rotation = Quaternion.Euler (0, 314, 0);
					}
					if (ControlePersonagens.executivo.activeSelf == false) {
						ControlePersonagens.executivo.SetActive (true);
						ControlePersonagens.executivo.GetComponent<Animator> ().SetBool ("Sentar", true);
						ControlePersonagens.executivo.GetComponent<Animator> ().SetBool ("ReuniaoInicial", true);
						ControlePersonagens.executivo.GetComponent<Animator> ().Play ("SentadoParado", 0, Random.Range (0f, 10));
					}
				} else if (reuniaoFim) {
					// For the end-of-project meeting, only the two clients appear, at their
					// current transforms.
					if (ControlePersonagens.cliente1.activeSelf == false) {
						ControlePersonagens.cliente1.SetActive (true);
						ControlePersonagens.cliente1.GetComponent<Animator> ().SetBool ("Sentar", true);
						ControlePersonagens.cliente1.GetComponent<Animator> ().SetBool ("ReuniaoFimProjeto", true);
						ControlePersonagens.cliente1.GetComponent<Animator> ().Play ("SentadoParado", 0, Random.Range (0f, 10));
					}
					if (ControlePersonagens.cliente2.activeSelf == false) {
						ControlePersonagens.cliente2.SetActive (true);
						ControlePersonagens.cliente2.GetComponent<Animator> ().SetBool ("Sentar", true);
						ControlePersonagens.cliente2.GetComponent<Animator> ().SetBool ("ReuniaoFimProjeto", true);							
						ControlePersonagens.cliente2.GetComponent<Animator> ().Play ("SentadoParado", 0, Random.Range (0f, 10));			
					}
				}
			}
			
		}
		
		private void FixedUpdate ()
		{
			if (m_Cam != null) {
			}
		}
	}
}
