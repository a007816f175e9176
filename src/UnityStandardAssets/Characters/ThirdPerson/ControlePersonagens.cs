/*
 * Holds the current selection and the client and executive references as statics shared with
 * ControlePersonagem, and fades this object's audio sources around meetings. Start makes
 * GerenteProjeto the initial selection and shows its marker and labels. It then finds the clients
 * and executive while they are still active, and hides them. Update moves each source's volume by
 * 0.005 per frame and mutes or unmutes it at the 0.05 threshold.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof(ThirdPersonCharacter))]
	public class ControlePersonagens : MonoBehaviour
	{
		private AudioSource[] audios;
		private static ThirdPersonCharacter personagemSelecionado;
		public static GameObject cliente1, cliente2, executivo;
		
		private void Start ()
		{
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
			
			// Requires an active object tagged GerenteProjeto; GetComponent is called on the
			// search result directly.
			personagemSelecionado = GameObject.FindGameObjectWithTag ("GerenteProjeto").GetComponent<ThirdPersonCharacter> ();

			if (personagemSelecionado != null) {
				MeshRenderer mO = personagemSelecionado.GetComponentInChildren<MeshRenderer> ();
				mO.enabled = true;
			}
			
			if (textCargoP != null) {
				// The label text is fixed here instead of being read from SetAttrsPersonagens.
				textCargoP.text = "GERENTE DE PROJETO";
			}
			if (textNomeP != null) {
				textNomeP.text = "Tristão Tévez";
			}
			
			
			cliente1 = GameObject.FindGameObjectWithTag ("Cliente1");
			cliente2 = GameObject.FindGameObjectWithTag ("Cliente2");
			executivo = GameObject.FindGameObjectWithTag ("Executivo");
			
			// After this, FindGameObjectWithTag no longer finds these objects, so these static
			// fields are the only way other code reaches them.
			cliente1.SetActive (false);
			cliente2.SetActive (false);
			executivo.SetActive (false);
			
			audios = GetComponents<AudioSource> ();
		}
		
		private void Update ()
		{
			foreach (AudioSource audio in audios) {
				if (audio != null) {
					if (!Gameplay.reuniaoInicial && !Gameplay.reuniaoSemanal && !Gameplay.reuniaoFimProjeto) {
						if (audio.mute) {
							// Outside meetings, a muted source climbs from below 0.05 while still
							// silent, then unmutes. In meetings, an unmuted source at volume 1
							// takes about (1 - 0.05) / 0.005 = 190 frames to fall and mute.
							if (audio.volume < 0.05) {
								audio.volume += 0.005f;
							} else {
								audio.mute = false;
							}
						}
					} else {
						if (!audio.mute) {
							if (audio.volume > 0.05) {
								audio.volume -= 0.005f;
							} else {
								audio.mute = true;
							}
						}
					}
				}
			}
		}
		
		public static ThirdPersonCharacter getPersonagemSelecionado ()
		{
			return personagemSelecionado;
		}
		
		public static void setPersonagemSelecionado (ThirdPersonCharacter p)
		{
			personagemSelecionado = p;
		}
	}
}
