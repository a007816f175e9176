/*
 * Button callbacks that load scenes, quit, resume from pause, and switch game speed or camera.
 * They work through Unity's static time, audio and scene settings and Gameplay's static fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Botao : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void fechaJogo ()
	{
		Application.Quit ();
	}
	
	public void carregaMenu ()
	{
		AudioListener.pause = false;
		SceneManager.LoadScene ("MenuPrincipal");
	}
	
	public void carregaJogo ()
	{
		SceneManager.LoadScene ("Cena1");
	}
	
	public void retomaJogo ()
	{
		// Throws if MenuPausa is not active, because the tag search then returns null.
		GameObject.FindGameObjectWithTag ("MenuPausa").SetActive (false);
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	
	public void mudarVelocidade ()
	{
		float v = Gameplay.multiplicador;
		// Swaps between 1000 and 10000; any other value is left as it is.
		if (v == 1000) {
			Gameplay.multiplicador = 10000;
		} else if (v == 10000) {
			Gameplay.multiplicador = 1000;
		}
	}
	
	public void mudarCamera ()
	{
		if (!Gameplay.reuniaoFimProjeto && !Gameplay.reuniaoSemanal && !Gameplay.reuniaoInicial) {
			// Outside meetings the camera cycles through 1 to 5: for example, 5 becomes (5 % 5) +
			// 1 = 1, and 3 becomes 4. The weekly meeting toggles between 7 and 4 and takes
			// precedence; the end-of-project meeting toggles between 6 and 4. The initial meeting
			// alone changes nothing.
			Gameplay.cameraValue = (Gameplay.cameraValue % 5) + 1;
		} else if (Gameplay.reuniaoSemanal) {
			if (Gameplay.cameraValue == 7) {
				Gameplay.cameraValue = 4;
			} else {
				Gameplay.cameraValue = 7;
			}
		} else if (Gameplay.reuniaoFimProjeto) {
			if (Gameplay.cameraValue == 6) {
				Gameplay.cameraValue = 4;
			} else {
				Gameplay.cameraValue = 6;
			}
		}
	}
}
