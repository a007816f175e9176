/*
 * Menus with a known tag store themselves, or their child elements, in static fields on Gameplay
 * during Start and then hide themselves. FindGameObjectWithTag only returns active objects, so
 * these references are how other code can reach the menus after they are hidden. ativaDesativaMenu
 * flips the object's active state first and then acts on its tag. Depending on the tag, it sets
 * Time.timeScale, closes a companion menu, or advances Gameplay.tempo. An object with none of the
 * tags in Start stays active and registers nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbrirMenu : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (gameObject.CompareTag ("MenuFimDia")) {
			Gameplay.objFimDia = gameObject;
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MenuFimSemana")) {
			Gameplay.objFimSemana = gameObject;
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MenuProgramacaoPar")) {
			Gameplay.objProgramacaoPar = gameObject;
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MenuFimJogoFalha")) {
			Gameplay.objFimJogoFalha = gameObject;
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MenuFimJogoReuniao")) {
			Gameplay.objFimJogoReuniao = gameObject;
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("Fade")) {
			Gameplay.Fade = gameObject;
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MenuHistoriasAtividades")) {
			// The four Atv objects are looked up before this menu is hidden, while they can still
			// be found by tag. Hiding the menu first would leave these fields null if the Atv
			// objects sit under it.
			Gameplay.Atv1 = GameObject.FindGameObjectWithTag ("Atv1");
			Gameplay.Atv2 = GameObject.FindGameObjectWithTag ("Atv2");
			Gameplay.Atv3 = GameObject.FindGameObjectWithTag ("Atv3");
			Gameplay.Atv4 = GameObject.FindGameObjectWithTag ("Atv4");
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MenuEscolhaPersonagem")) {
			// The character buttons are looked up in the same order as the Atv objects above:
			// first the lookups, then the hide.
			Gameplay.botaoANA = GameObject.FindGameObjectWithTag ("botaoANA");
			Gameplay.botaoARQ = GameObject.FindGameObjectWithTag ("botaoARQ");
			Gameplay.botaoCLI = GameObject.FindGameObjectWithTag ("botaoCLI");
			Gameplay.botaoEXE = GameObject.FindGameObjectWithTag ("botaoEXE");
			Gameplay.botaoDES = GameObject.FindGameObjectWithTag ("botaoDES");
			Gameplay.botaoGER = GameObject.FindGameObjectWithTag ("botaoGER");
			Gameplay.botaoPRO = GameObject.FindGameObjectWithTag ("botaoPRO");
			Gameplay.botaoRED = GameObject.FindGameObjectWithTag ("botaoRED");
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MenuAtividadeReuniaoInicial")) {
			Gameplay.menuAtividadeReuniaoInicial = gameObject;
			// GetComponent is called on the result of the tag search, so this throws if no active
			// object carries the tag.
			Gameplay.textoTituloAtividadeReuniaoInicial = GameObject.FindGameObjectWithTag ("tituloAtividadeReuniaoInicial").GetComponent<Text> ();
			Gameplay.textoCorpoAtividadeReuniaoInicial = GameObject.FindGameObjectWithTag ("textoAtividadeReuniaoInicial").GetComponent<Text> ();
			gameObject.SetActive (false);
		} else if (gameObject.CompareTag ("MensagemFinalProjeto")) {
			Gameplay.mensagemFinalProjeto = gameObject;
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// The tag branches run on every toggle, opening and closing alike. For example, MenuPausa sets
	/// timeScale to 0 in both directions, and the other branches set it to 1 in both directions.
	/// </summary>
	public void ativaDesativaMenu ()
	{
		gameObject.SetActive (!gameObject.activeSelf);
		if (gameObject.CompareTag ("MenuPausa")) {

			Time.timeScale = 0;
			AudioListener.pause = true;
		} else if (gameObject.CompareTag ("MenuRequisitos")) {
			// The requirements menu and the stories/activities menu each hide the other when
			// toggled, but only if the other is currently active.
			GameObject obj = GameObject.FindGameObjectWithTag ("MenuHistoriasAtividades");
			if (obj != null) {
				obj.SetActive (false);
			}
		} else if (gameObject.CompareTag ("MenuHistoriasAtividades")) {
			GameObject obj = GameObject.FindGameObjectWithTag ("MenuRequisitos");
			if (obj != null) {
				obj.SetActive (false);
			}
		} else if (gameObject.CompareTag ("MenuFimDia")) {
			Time.timeScale = 1;
			// 60 * 24 * 35 = 50400 seconds (14 hours), added to Gameplay.tempo on every toggle of this
			// menu, opening as well as closing.
			Gameplay.tempo += 60 * 24 * 35; //Adiciona em segundos;
		} else if (gameObject.CompareTag ("MenuFimSemana")) {
			// Same 50400-second advance as the end-of-day menu, applied on every toggle.
			Time.timeScale = 1;
			Gameplay.tempo += 60 * 24 * 35; //Adiciona em segundos;
		} else if (gameObject.CompareTag ("MenuProgramacaoPar")) {
			Time.timeScale = 1;
		} else if (gameObject.CompareTag ("MenuFimJogoReuniao")) {
			Time.timeScale = 1;
		} else if (gameObject.CompareTag ("MenuAtividadeReuniaoInicial")) {
			Time.timeScale = 1;
		} else if (gameObject.CompareTag ("MenuBoasVindas")) {
			Time.timeScale = 1;
		}
	}
}
