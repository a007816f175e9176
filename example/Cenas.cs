using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The two scenes, MenuPrincipal and Cena1, built in code with the tags and components that the
/// scripts look up. Positions, sizes and colours that no script sets are placeholders.
/// </summary>
public static class Cenas
{
	/// <summary>
	/// GerenteProjeto comes last: its ControlePersonagens hides the clients and the executive at
	/// start, after every character's own scripts have started.
	/// </summary>
	static readonly string[] personagens = {
		"Programador1", "Programador2", "Programador3", "Programador4", "AnalistaTeste", "Arquiteto",
		"DesignerInteracao", "RedatorTecnico", "Cliente1", "Cliente2", "Executivo", "GerenteProjeto"
	};

	public static void Registrar ()
	{
		Motor.cenas ["MenuPrincipal"] = MenuPrincipal;
		Motor.cenas ["Cena1"] = Cena1;
	}

	static GameObject Objeto (string tag, GameObject pai = null)
	{
		GameObject obj = new GameObject (tag);
		obj.tag = tag;
		if (pai != null) {
			obj.transform.SetParent (pai.transform);
		}
		return obj;
	}

	static GameObject Menu (string tag)
	{
		GameObject menu = Objeto (tag);
		menu.AddComponent<AbrirMenu> ();
		return menu;
	}

	static void MenuPrincipal ()
	{
		new GameObject ("Menu").AddComponent<Menu> ();
		Objeto ("GameController").AddComponent<Botao> ();
	}

	static void Cena1 ()
	{
		Objeto ("MainCamera").AddComponent<Camera> ();
		GameObject controlador = Objeto ("GameController");
		controlador.AddComponent<Gameplay> ();
		controlador.AddComponent<Botao> ();
		controlador.AddComponent<AudioSource> ();

		Objeto ("textoTempo").AddComponent<Text> ();
		Objeto ("Sol").AddComponent<Light> ();
		foreach (string valor in new[] { "COM", "SIM", "FED", "COR", "RES" }) {
			Objeto ("Valor" + valor).AddComponent<Slider> ();
			Objeto ("Valor" + valor + "Cor").AddComponent<Image> ();
		}
		foreach (string quadro in new[] { "QuadroA1", "QuadroA2", "QuadroA3", "QuadroA4", "QuadroL1", "QuadroL2", "QuadroL3" }) {
			Objeto (quadro);
		}
		Objeto ("botaoRequisitos").AddComponent<Button> ();
		Objeto ("botaoHistoriasAtividades").AddComponent<Button> ();
		Objeto ("TextoCargoPersonagem").AddComponent<Text> ();
		Objeto ("TextoNomePersonagem").AddComponent<Text> ();

		Menu ("MenuBoasVindas");
		// Saved hidden in the scene: no script hides them at start.
		Menu ("MenuPausa").SetActive (false);
		Menu ("MenuRequisitos").SetActive (false);
		GameObject historias = Menu ("MenuHistoriasAtividades");
		for (int i = 1; i <= 4; i++) {
			// Atv1 starts highlighted, the others transparent.
			Objeto ("Atv" + i, historias).AddComponent<Image> ().color = new Color (1, 1, 1, i == 1 ? 1 : 0);
		}
		GameObject escolha = Menu ("MenuEscolhaPersonagem");
		foreach (string botao in new[] { "botaoANA", "botaoARQ", "botaoCLI", "botaoEXE", "botaoDES", "botaoGER", "botaoPRO", "botaoRED" }) {
			Objeto (botao, escolha).AddComponent<Button> ();
		}
		GameObject atividade = Menu ("MenuAtividadeReuniaoInicial");
		Objeto ("tituloAtividadeReuniaoInicial", atividade).AddComponent<Text> ();
		Objeto ("textoAtividadeReuniaoInicial", atividade).AddComponent<Text> ();
		Objeto ("t1", Menu ("MenuFimDia")).AddComponent<Toggle> ();
		Objeto ("t2", Menu ("MenuFimSemana")).AddComponent<Toggle> ();
		Menu ("MenuProgramacaoPar");
		Menu ("MenuFimJogoFalha");
		Menu ("MenuFimJogoReuniao");
		Menu ("MensagemFinalProjeto");
		GameObject fade = Menu ("Fade");
		fade.AddComponent<Image> ().color = new Color (0, 0, 0, 0);
		GameObject textoFade = new GameObject ("TextoFade");
		textoFade.transform.SetParent (fade.transform);
		textoFade.AddComponent<Text> ();

		for (int i = 0; i < personagens.Length; i++) {
			GameObject personagem = Objeto (personagens [i]);
			// Each at a desk of its own, in rows of four.
			personagem.transform.position = new Vector3 (-3 + 2 * (i % 4), 0, -4 + 2 * (i / 4));
			personagem.AddComponent<ThirdPersonCharacter> ();
			personagem.AddComponent<NavMeshAgent> ();
			personagem.AddComponent<Animator> ();
			personagem.AddComponent<ControlePersonagem> ();
			personagem.AddComponent<SetAttrsPersonagens> ();
			if (personagens [i] == "GerenteProjeto") {
				personagem.AddComponent<ControlePersonagens> ();
				// The office sounds, playing from the start at a low volume.
				for (int j = 0; j < 2; j++) {
					AudioSource som = personagem.AddComponent<AudioSource> ();
					som.volume = 0.1f;
					som.Play (0);
				}
			}
			GameObject marcador = new GameObject ("Marcador" + personagens [i]);
			marcador.transform.SetParent (personagem.transform);
			marcador.AddComponent<MeshRenderer> ().enabled = false;
		}
	}
}
