/*
 * Exercises the game through the same entry points as the console host: scenes loaded with
 * SceneManager.LoadScene, frames run through Motor.RodarQuadro with Programa.duracaoQuadro, and UI
 * events sent through Programa.Clicar. The constructor resets only the scene registry, Motor.saiu
 * and AudioListener.pause, and every test loads a scene before anything else. The helpers find
 * objects by tag among all objects, shown or not. IniciarCena1 and IniciarDia0 build the two usual
 * starting points, and several tests set Gameplay's static fields or clock directly to reach a
 * later moment without playing up to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test for each job in shared/JOBS.md, then the rules they rest on. Each loads a scene with the
/// example's builders and drives it as the example does: frames, and UI events through
/// Programa.Clicar.
/// </summary>
public class TestesJogo
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before each one; the first test
	/// leaves saiu true and another sets the audio pause, and resetting them here keeps those flags
	/// from reaching the next test.
	/// </summary>
	public TestesJogo ()
	{
		Cenas.Registrar ();
		Motor.saiu = false;
		AudioListener.pause = false;
	}

	static GameObject Objeto (string tag)
	{
		// Unlike GameObject.FindGameObjectWithTag, this also finds hidden objects, so closed menus
		// can be checked. It returns null when no object has the tag, which makes the helpers
		// below throw NullReferenceException.
		return Motor.objetos.Find (o => o.tag == tag);
	}

	static string Texto (string tag)
	{
		return Objeto (tag).GetComponent<Text> ().text;
	}

	static bool Mostrado (string tag)
	{
		// activeInHierarchy, so a child of a hidden menu counts as hidden too.
		return Objeto (tag).activeInHierarchy;
	}

	static bool Interativo (string tag)
	{
		return Objeto (tag).GetComponent<Button> ().interactable;
	}

	static bool Marcado (string tag)
	{
		// Reads the MeshRenderer on the Marcador child that Cenas gives each character, which is
		// the selection mark.
		return Objeto (tag).GetComponentInChildren<MeshRenderer> ().enabled;
	}

	static bool NoEstado (string tag, string estado)
	{
		return Objeto (tag).GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName (estado);
	}

	static void Clicar (string tag, string alvo, string valor = null)
	{
		Programa.Clicar (tag, alvo, valor);
	}

	static void AtivaDesativa (string menu)
	{
		// The same call that each menu's button sends; it opens a closed menu and closes an open
		// one.
		Clicar (menu, "AbrirMenu.ativaDesativaMenu");
	}

	static void Quadros (int n)
	{
		for (int i = 0; i < n; i++) {
			Motor.RodarQuadro (Programa.duracaoQuadro);
		}
	}

	/// <summary>
	/// Runs frames until the condition holds, and fails if it does not within the limit.
	/// </summary>
	static void QuadrosAte (System.Func<bool> condicao, int limite = 1500)
	{
		// The condition is checked before each frame, so no frame runs if it already holds; the
		// default limit is 1500 frames, or 30 real seconds. The final assert evaluates the
		// condition once more, side effects included.
		for (int i = 0; i < limite && !condicao (); i++) {
			Motor.RodarQuadro (Programa.duracaoQuadro);
		}
		Assert.True (condicao ());
	}

	static void IrPara (int dia, float hora)
	{
		// Seconds since midnight of day 0: 86400 a day, 3600 an hour; for example IrPara (6,
		// 16.99f) gives 518400 + 61164 = 579564.
		Gameplay.tempo = dia * 86400 + hora * 3600;
	}

	static void IniciarCena1 ()
	{
		// Loading only builds the objects; the frame runs Start on every shown script.
		SceneManager.LoadScene ("Cena1");
		Quadros (1);
	}

	/// <summary>
	/// Closes the four stories as they show, each with time stopped, and returns their titles; it
	/// ends when the clock has run and the pair-programming question stops it at day 0, 7h.
	/// </summary>
	static List<string> PassarHistorias ()
	{
		List<string> titulos = new List<string> ();
		for (int i = 0; i < 4; i++) {
			// Each story opens with time stopped, which is checked next; closing it lets the
			// following story show.
			QuadrosAte (() => Mostrado ("MenuAtividadeReuniaoInicial"));
			Assert.Equal (0, Time.timeScale);
			titulos.Add (Texto ("tituloAtividadeReuniaoInicial"));
			AtivaDesativa ("MenuAtividadeReuniaoInicial");
		}
		// After the fourth story, the pair-programming question is the next to open.
		QuadrosAte (() => Mostrado ("MenuProgramacaoPar"));
		return titulos;
	}

	/// <summary>
	/// Cena1 from its start to the clock running at day 0, 7h, with no question open.
	/// </summary>
	static void IniciarDia0 ()
	{
		IniciarCena1 ();
		AtivaDesativa ("MenuBoasVindas");
		PassarHistorias ();
		// Answering the pair-programming question lets the clock run from day 0, 7h.
		AtivaDesativa ("MenuProgramacaoPar");
	}

	[Fact]
	public void MenuPrincipal_desenha_Teste_e_carrega_as_cenas ()
	{
		SceneManager.LoadScene ("MenuPrincipal");
		Quadros (1);
		// OnGUI runs only during a frame, hence the one frame above; Rect prints plain floats, so
		// 400 shows as "400".
		Assert.Equal (new[] { "\"Teste\" (400, 300, 90, 60)" }, Motor.botoesDesenhados);
		Clicar ("GameController", "Botao.carregaJogo");
		Assert.Equal ("Cena1", Motor.cenaCarregada);
		// Set here so that the reset done by carregaMenu can be checked.
		AudioListener.pause = true;
		Clicar ("GameController", "Botao.carregaMenu");
		Assert.Equal ("MenuPrincipal", Motor.cenaCarregada);
		Assert.False (AudioListener.pause);
		Clicar ("GameController", "Botao.fechaJogo");
		Assert.True (Motor.saiu);
	}

	[Fact]
	public void Cena1_comeca_parada_na_boas_vindas ()
	{
		IniciarCena1 ();
		// 25200 = 7 × 3600: day 0 at 7h.
		Assert.Equal (25200, Gameplay.tempo);
		Assert.Equal (1000, Gameplay.multiplicador);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Mostrado ("MenuBoasVindas"));
		foreach (string valor in new[] { "COM", "SIM", "FED", "COR", "RES" }) {
			Assert.Equal (100, Objeto ("Valor" + valor).GetComponent<Slider> ().value);
		}
		Assert.Equal (100, Gameplay.respeito);
		foreach (string menu in new[] { "MenuFimDia", "MenuFimSemana", "MenuProgramacaoPar", "MenuFimJogoFalha", "MenuFimJogoReuniao", "Fade",
			"MenuHistoriasAtividades", "MenuEscolhaPersonagem", "MenuAtividadeReuniaoInicial", "MensagemFinalProjeto", "QuadroA1", "QuadroL3" }) {
			Assert.False (Mostrado (menu), menu);
		}
		// Gameplay's static references must point at this scene's own objects, hidden ones
		// included.
		Assert.Same (Objeto ("MenuFimJogoReuniao"), Gameplay.objFimJogoReuniao);
		Assert.Same (Objeto ("Atv4"), Gameplay.Atv4);
		Assert.Same (Objeto ("botaoRED"), Gameplay.botaoRED);
		Assert.Same (Objeto ("textoAtividadeReuniaoInicial").GetComponent<Text> (), Gameplay.textoCorpoAtividadeReuniaoInicial);
		Assert.True (Marcado ("GerenteProjeto"));
		Assert.Equal ("GERENTE DE PROJETO", Texto ("TextoCargoPersonagem"));
		Assert.Equal ("Tristão Tévez", Texto ("TextoNomePersonagem"));
		// Hidden at start and shown again by the opening meeting within the same frame.
		Assert.Same (Objeto ("Executivo"), ControlePersonagens.executivo);
		Assert.True (NoEstado ("DesignerInteracao", "Escrevendo"));
		string[,] atributos = {
			{ "Programador1", "PROGRAMADOR", "Godo Coutinho" }, { "Programador2", "PROGRAMADOR", "Alexandre Bocaiúva" },
			{ "Programador3", "PROGRAMADOR", "Elisa Quadros" }, { "Programador4", "PROGRAMADOR", "Noel Meirelles" },
			{ "AnalistaTeste", "ANALISTA DE TESTE", "Isaura Bogado" }, { "Arquiteto", "ARQUITETO", "Solano Sequera" },
			{ "DesignerInteracao", "DESIGNER DE INTERAÇÃO", "Honorina Sardina" }, { "GerenteProjeto", "GERENTE DE PROJETO", "Tristão Tévez" },
			{ "RedatorTecnico", "REDATOR TÉCNICO", "Vitória Gonçalves" }, { "Cliente1", "CLIENTE", "João Dias" },
			{ "Cliente2", "CLIENTE", "Luís Ribeiro" },
			// No tag of its own in SetAttrsPersonagens: the last branch.
			{ "Executivo", "EXECUTIVO", "Tânia Martins" }
		};
		// Each row holds a tag, the expected role and the expected name.
		for (int i = 0; i < atributos.GetLength (0); i++) {
			SetAttrsPersonagens attrs = Objeto (atributos [i, 0]).GetComponent<SetAttrsPersonagens> ();
			Assert.Equal (atributos [i, 1], attrs.getFuncao ());
			Assert.Equal (atributos [i, 2], attrs.getNome ());
		}
	}

	[Fact]
	public void Reuniao_inicial_mostra_as_quatro_historias_e_volta_as_mesas ()
	{
		SceneManager.LoadScene ("Cena1");
		// Read before the first frame, so this is the desk from Cenas: GerenteProjeto is the
		// twelfth character (index 11), giving x = -3 + 2·(11 % 4) = 3 and z = -4 + 2·(11 / 4) =
		// 0.
		Vector3 mesa = Objeto ("GerenteProjeto").transform.position;
		Quadros (1);
		AtivaDesativa ("MenuBoasVindas");
		Assert.Equal (1, Time.timeScale);
		// No frame runs between the click and these checks, so closing the welcome menu itself
		// moves the characters; Vector3 equality compares the floats exactly.
		Assert.Equal (new Vector3 (0.006f, 0, 2.216f), Objeto ("GerenteProjeto").transform.position);
		Assert.Equal (new Vector3 (0.5627159f, 0, 2.02f), Objeto ("RedatorTecnico").transform.position);
		Assert.True (Mostrado ("Cliente1") && Mostrado ("Cliente2") && Mostrado ("Executivo"));
		// View 6 during the opening meeting, and 5 once it ends.
		Assert.Equal (6, Gameplay.cameraValue);

		List<string> titulos = PassarHistorias ();
		Assert.Equal (new[] { "HISTÓRIA/ATIVIDADE 1", "HISTÓRIA/ATIVIDADE 2", "HISTÓRIA/ATIVIDADE 3", "HISTÓRIA/ATIVIDADE 4" }, titulos);
		Assert.StartsWith ("A quarta e última história", Texto ("textoAtividadeReuniaoInicial"));
		Assert.Equal ("Terminando reunião...", Objeto ("Fade").GetComponentInChildren<Text> ().text);
		Assert.False (Mostrado ("Fade"));
		Assert.Equal (mesa, Objeto ("GerenteProjeto").transform.position);
		Assert.False (Mostrado ("Cliente1") || Mostrado ("Cliente2") || Mostrado ("Executivo"));
		Assert.Equal (5, Gameplay.cameraValue);
		Assert.Equal ("Dia 0\nHora 7", Texto ("textoTempo"));
	}

	[Fact]
	public void Relogio_anda_mil_segundos_por_segundo_e_muda_de_velocidade ()
	{
		IniciarDia0 ();
		float inicio = Gameplay.tempo;
		// 50 frames × 0.02 s is one real second at timeScale 1; at 1000 game seconds per real
		// second that is about 1000, and the range allows for float rounding.
		Quadros (50);
		Assert.InRange (Gameplay.tempo - inicio, 999f, 1001f);
		IrPara (0, 12);
		Quadros (1);
		Assert.Equal ("Dia 0\nHora 12", Texto ("textoTempo"));
		Assert.InRange (Objeto ("Sol").GetComponent<Light> ().intensity, 0.74f, 0.75f);
		// Each call toggles the speed between 1000 and 10000.
		Clicar ("GameController", "Botao.mudarVelocidade");
		Assert.Equal (10000, Gameplay.multiplicador);
		Clicar ("GameController", "Botao.mudarVelocidade");
		Assert.Equal (1000, Gameplay.multiplicador);
	}

	[Fact]
	public void Fim_do_dia_tira_de_cada_valor_e_o_dialogo_leva_a_manha_seguinte ()
	{
		IniciarDia0 ();
		// Leaves 36 game seconds before 17h, less than two frames at 20 game seconds each.
		IrPara (0, 16.99f);
		QuadrosAte (() => Mostrado ("MenuFimDia"));
		Assert.Equal (0, Time.timeScale);
		foreach (float valor in new[] { Gameplay.comunicacao, Gameplay.simplicidade, Gameplay.feedback, Gameplay.coragem, Gameplay.respeito }) {
			// Starting from 100, each value has lost between 0.5 and 5.5.
			Assert.InRange (valor, 94.5f, 99.5f);
		}
		// Clicar turns the string "true" into the method's bool parameter.
		Clicar ("GameController", "Gameplay.setAtivarMenuFimDia", "true");
		Quadros (1);
		Assert.True (Objeto ("t1").GetComponent<Toggle> ().isOn);
		AtivaDesativa ("MenuFimDia");
		Quadros (1);
		Assert.Equal ("Dia 1\nHora 7", Texto ("textoTempo"));
	}

	[Fact]
	public void Quadros_da_semana_e_programacao_em_par ()
	{
		IniciarCena1 ();
		AtivaDesativa ("MenuBoasVindas");
		PassarHistorias ();
		Vector3 mesa = Objeto ("Programador1").transform.position;
		// Pair programming is chosen before the question is closed, so the programmers pair up on
		// the next frame.
		Clicar ("GameController", "Gameplay.setProgramacaoPar", "true");
		AtivaDesativa ("MenuProgramacaoPar");
		Quadros (1);
		// Programador1 has left its own desk at (-3, 0, -4) to share a desk.
		Assert.Equal (new Vector3 (-3.507264f, 0, -1.551249f), Objeto ("Programador1").transform.position);
		Assert.Equal (new Vector3 (-0.913f, 0, -1.567f), Objeto ("Programador3").transform.position);

		IrPara (6, 16.99f);
		QuadrosAte (() => Mostrado ("MenuFimSemana"));
		// When the week's menu shows, the pairs are back at their own desks.
		Assert.Equal (mesa, Objeto ("Programador1").transform.position);
		Clicar ("GameController", "Gameplay.setRespFimSemana", "false");
		AtivaDesativa ("MenuFimSemana");
		Quadros (1);
		// After a no, the first board shows and the pair-programming question is asked again, with
		// time stopped.
		Assert.True (Mostrado ("QuadroA1") && Mostrado ("MenuProgramacaoPar"));
		Assert.Equal (0, Time.timeScale);
		// The highlight moves from Atv1 to Atv2.
		Assert.Equal (0, Gameplay.Atv1.GetComponent<Image> ().color.a);
		Assert.Equal (1, Gameplay.Atv2.GetComponent<Image> ().color.a);
		// Jumping to 7h of each following week shows the next boards within one frame.
		IrPara (14, 7);
		Quadros (1);
		Assert.True (Mostrado ("QuadroA2") && Mostrado ("QuadroL1") && !Mostrado ("QuadroA3"));
		IrPara (21, 7);
		Quadros (1);
		Assert.True (Mostrado ("QuadroA3") && Mostrado ("QuadroL2"));
		Assert.Equal (1, Gameplay.Atv4.GetComponent<Image> ().color.a);
		IrPara (28, 7);
		Quadros (1);
		Assert.True (Mostrado ("QuadroA4") && Mostrado ("QuadroL3"));
	}

	[Fact]
	public void Reuniao_semanal_leva_a_equipe_e_a_devolve_as_mesas ()
	{
		IniciarDia0 ();
		Vector3 mesa = Objeto ("Programador1").transform.position;
		// GetComponent returns the first of the manager's two office sounds.
		AudioSource escritorio = Objeto ("GerenteProjeto").GetComponent<AudioSource> ();
		AudioSource reuniao = Objeto ("GameController").GetComponent<AudioSource> ();
		IrPara (6, 16.99f);
		QuadrosAte (() => Mostrado ("MenuFimSemana"));
		Assert.Equal (0, Time.timeScale);
		Clicar ("GameController", "Gameplay.setRespFimSemana", "true");
		AtivaDesativa ("MenuFimSemana");
		Quadros (20);
		Assert.Equal (new Vector3 (-2.2f, 0, 5.57f), Objeto ("Programador1").transform.position);
		Assert.True (NoEstado ("Arquiteto", "Escrevendo"));
		Assert.Equal (7, Gameplay.cameraValue);
		// During the meeting the office sound is muted and the meeting's sound on GameController
		// is playing.
		Assert.True (escritorio.mute);
		Assert.True (reuniao.isPlaying);

		QuadrosAte (() => !Gameplay.reuniaoSemanal);
		Assert.Equal (mesa, Objeto ("Programador1").transform.position);
		Assert.False (reuniao.isPlaying);
		// The office sound is unmuted within 20 frames after the meeting ends.
		Quadros (20);
		Assert.False (escritorio.mute);
	}

	[Fact]
	public void Reuniao_final_encerra_o_projeto ()
	{
		IniciarDia0 ();
		// 7h of day 28 opens the final meeting's question in one frame.
		IrPara (28, 7);
		Quadros (1);
		Assert.True (Mostrado ("MenuFimJogoReuniao"));
		Assert.Equal (0, Time.timeScale);
		Clicar ("GameController", "Gameplay.setReuniaoFimProjeto", "true");
		AtivaDesativa ("MenuFimJogoReuniao");
		Quadros (2);
		Assert.Equal (new Vector3 (2.635f, 0, 5.606f), Objeto ("GerenteProjeto").transform.position);
		Assert.True (NoEstado ("GerenteProjeto", "FalandoEmPe1"));
		Assert.True (Mostrado ("Cliente1") && Mostrado ("Cliente2"));
		Assert.Equal (6, Gameplay.cameraValue);

		// Anger is drawn every 19 s or more, later than the meeting usually ends, so the meeting's
		// clock is held back until someone turns angry.
		QuadrosAte (() => {
			// Setting tempoReuniao to 0 on every check holds the meeting's clock; 6000 frames is
			// 120 real seconds.
			Gameplay.tempoReuniao = 0;
			return Motor.objetos.Exists (o => o.activeInHierarchy && o.GetComponent<Animator> () != null && o.GetComponent<Animator> ().GetBool ("Bravo"));
		}, 6000);
		QuadrosAte (() => Mostrado ("MensagemFinalProjeto"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Valor_zerado_para_o_jogo_com_falha ()
	{
		IniciarDia0 ();
		// A value at zero ends the game on the next frame.
		Gameplay.coragem = 0;
		Quadros (1);
		Assert.True (Mostrado ("MenuFimJogoFalha"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Barras_seguem_os_valores_com_a_cor_da_faixa ()
	{
		IniciarDia0 ();
		// The values sit on both sides of 30 and 70: 29.9 shows red, 30 and 69.9 yellow, 70 green;
		// Color equality compares the floats exactly.
		Gameplay.comunicacao = 29.9f;
		Gameplay.simplicidade = 30;
		Gameplay.feedback = 69.9f;
		Gameplay.coragem = 70;
		Quadros (1);
		Assert.Equal (29.9f, Objeto ("ValorCOM").GetComponent<Slider> ().value);
		Assert.Equal (Color.red, Objeto ("ValorCOMCor").GetComponent<Image> ().color);
		Assert.Equal (Color.yellow, Objeto ("ValorSIMCor").GetComponent<Image> ().color);
		Assert.Equal (Color.yellow, Objeto ("ValorFEDCor").GetComponent<Image> ().color);
		Assert.Equal (Color.green, Objeto ("ValorCORCor").GetComponent<Image> ().color);
	}

	[Fact]
	public void Menus_se_alternam_e_botoes_seguem_a_reuniao ()
	{
		IniciarCena1 ();
		// Before the opening meeting, only the client and executive character buttons respond.
		Assert.False (Interativo ("botaoRequisitos") || Interativo ("botaoHistoriasAtividades"));
		Assert.True (Interativo ("botaoCLI") && Interativo ("botaoEXE") && !Interativo ("botaoANA"));
		AtivaDesativa ("MenuBoasVindas");
		PassarHistorias ();
		AtivaDesativa ("MenuProgramacaoPar");
		Quadros (1);
		Assert.True (Interativo ("botaoRequisitos") && Interativo ("botaoHistoriasAtividades"));
		Assert.True (Interativo ("botaoANA") && !Interativo ("botaoCLI") && !Interativo ("botaoEXE"));

		// The pause menu stops both time and the audio, and retomaJogo undoes both.
		AtivaDesativa ("MenuPausa");
		Assert.True (Mostrado ("MenuPausa"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Clicar ("GameController", "Botao.retomaJogo");
		Assert.False (Mostrado ("MenuPausa"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);

		// Opening either of these menus closes the other.
		AtivaDesativa ("MenuRequisitos");
		AtivaDesativa ("MenuHistoriasAtividades");
		Assert.True (Mostrado ("MenuHistoriasAtividades") && !Mostrado ("MenuRequisitos"));
		AtivaDesativa ("MenuRequisitos");
		Assert.True (Mostrado ("MenuRequisitos") && !Mostrado ("MenuHistoriasAtividades"));
	}

	[Fact]
	public void Camera_percorre_as_cinco_vistas_fora_de_reuniao ()
	{
		IniciarDia0 ();
		// The views run from 1 to 5 and back to 1, starting from view 5, where the opening meeting
		// leaves the camera.
		foreach (int vista in new[] { 1, 2, 3, 4, 5, 1 }) {
			Clicar ("GameController", "Botao.mudarCamera");
			Assert.Equal (vista, Gameplay.cameraValue);
		}
		Quadros (1);
		// View 1's camera placement is applied during the frame, not by the click.
		Assert.Equal (new Vector3 (-3.6f, 2.1f, -5.7f), Camera.main.transform.position);
		Assert.Equal (new Vector3 (20, 45, 0), Camera.main.transform.rotation.eulerAngles);
	}

	[Fact]
	public void Escolha_de_personagem_move_o_marcador_e_os_textos ()
	{
		IniciarCena1 ();
		foreach (string programador in new[] { "Programador1", "Programador2", "Programador3", "Programador4", "Programador1" }) {
			// Clicking any programmer selects the next one after the current selection: 1, 2, 3,
			// 4, then 1 again.
			Clicar ("Programador3", "ControlePersonagem.setPersonagemSelecionado");
			Assert.Same (Objeto (programador).GetComponent<ThirdPersonCharacter> (), ControlePersonagens.getPersonagemSelecionado ());
			Assert.True (Marcado (programador));
		}
		// Only one marker is on at a time.
		Assert.False (Marcado ("GerenteProjeto") || Marcado ("Programador4"));
		Assert.Equal ("PROGRAMADOR", Texto ("TextoCargoPersonagem"));
		Assert.Equal ("Godo Coutinho", Texto ("TextoNomePersonagem"));
		Clicar ("Arquiteto", "ControlePersonagem.setPersonagemSelecionado");
		Assert.True (Marcado ("Arquiteto") && !Marcado ("Programador1"));
		Assert.Equal ("Solano Sequera", Texto ("TextoNomePersonagem"));

		// The clients are there only in meetings.
		AtivaDesativa ("MenuBoasVindas");
		Quadros (2);
		foreach (string cliente in new[] { "Cliente1", "Cliente2", "Cliente1" }) {
			Clicar ("Cliente2", "ControlePersonagem.setPersonagemSelecionado");
			Assert.True (Marcado (cliente));
		}
		Assert.Equal ("João Dias", Texto ("TextoNomePersonagem"));

		// With nothing selected yet, each group starts at its first.
		ControlePersonagens.setPersonagemSelecionado (null);
		Clicar ("Programador3", "ControlePersonagem.setPersonagemSelecionado");
		Assert.Same (Objeto ("Programador1").GetComponent<ThirdPersonCharacter> (), ControlePersonagens.getPersonagemSelecionado ());
		ControlePersonagens.setPersonagemSelecionado (null);
		Clicar ("Cliente2", "ControlePersonagem.setPersonagemSelecionado");
		Assert.Same (Objeto ("Cliente1").GetComponent<ThirdPersonCharacter> (), ControlePersonagens.getPersonagemSelecionado ());
	}

	[Fact]
	public void Fim_do_dia_sem_dialogo_passa_sozinho_e_a_recusa_custa_mais ()
	{
		IniciarDia0 ();
		// With true, the end-of-day dialog does not open, as the check below expects; the refusal
		// is stored in its place.
		Clicar ("GameController", "Gameplay.setAtivarMenuFimDia", "true");
		Clicar ("GameController", "Gameplay.setRespFimDia", "false");
		// With pair programming the day's loss is 0 to 1, apart from what the refusal costs.
		Clicar ("GameController", "Gameplay.setProgramacaoPar", "true");
		IrPara (1, 16.99f);
		// Waits until the clock passes midnight into day 2, then one more frame.
		QuadrosAte (() => Gameplay.tempo > 2 * 86400);
		Quadros (1);
		Assert.False (Mostrado ("MenuFimDia"));
		Assert.Equal ("Dia 2\nHora 7", Texto ("textoTempo"));
		// Minus the day's 0 to 1, the refusal costs about 2.5 of communication, 1.5 of simplicity,
		// 4.5 of feedback and nothing of courage.
		Assert.InRange (100 - Gameplay.comunicacao, 2.5f, 3.5f);
		Assert.InRange (100 - Gameplay.simplicidade, 1.5f, 2.5f);
		Assert.InRange (100 - Gameplay.feedback, 4.5f, 5.5f);
		Assert.InRange (100 - Gameplay.coragem, 0f, 1f);
	}

	[Fact]
	public void Fim_de_semana_sem_dialogo_segue_a_resposta_guardada ()
	{
		IniciarDia0 ();
		Clicar ("GameController", "Gameplay.setAtivarMenuFimDia", "true");
		Clicar ("GameController", "Gameplay.setAtivarMenuFimSemana", "true");
		// The stored answer starts as yes: the meeting starts by itself.
		IrPara (6, 16.99f);
		QuadrosAte (() => Gameplay.reuniaoSemanal);
		Assert.False (Mostrado ("MenuFimSemana"));
		QuadrosAte (() => !Gameplay.reuniaoSemanal);

		Clicar ("GameController", "Gameplay.setRespFimSemana", "false");
		AtivaDesativa ("MenuProgramacaoPar");
		float comunicacao = Gameplay.comunicacao, simplicidade = Gameplay.simplicidade, feedback = Gameplay.feedback;
		IrPara (13, 16.99f);
		QuadrosAte (() => Gameplay.tempo > 14 * 86400);
		Assert.False (Gameplay.reuniaoSemanal || Mostrado ("MenuFimSemana"));
		// A no costs 18.75, 11.25 and 33.75 on top of the day's 0.5 to 5.5.
		Assert.InRange (comunicacao - Gameplay.comunicacao, 19.25f, 24.25f);
		Assert.InRange (simplicidade - Gameplay.simplicidade, 11.75f, 16.75f);
		Assert.InRange (feedback - Gameplay.feedback, 34.25f, 39.25f);
	}

	[Fact]
	public void Camera_nas_reunioes_alterna_entre_duas_vistas ()
	{
		IniciarCena1 ();
		// The flags are set directly, with no meeting running, because the camera click reads
		// them.
		Gameplay.reuniaoInicial = false;
		Gameplay.reuniaoSemanal = true;
		Clicar ("GameController", "Botao.mudarCamera");
		// In the weekly meeting the view alternates between 7 and 4; in the final meeting, between
		// 6 and 4.
		Assert.Equal (7, Gameplay.cameraValue);
		Clicar ("GameController", "Botao.mudarCamera");
		Assert.Equal (4, Gameplay.cameraValue);
		Gameplay.reuniaoSemanal = false;
		Gameplay.reuniaoFimProjeto = true;
		Clicar ("GameController", "Botao.mudarCamera");
		Assert.Equal (6, Gameplay.cameraValue);
		Clicar ("GameController", "Botao.mudarCamera");
		Assert.Equal (4, Gameplay.cameraValue);
	}

	[Fact]
	public void Velocidade_fora_das_duas_fica_como_esta ()
	{
		IniciarCena1 ();
		// A speed that is neither 1000 nor 10000 is left unchanged.
		Gameplay.multiplicador = 500;
		Clicar ("GameController", "Botao.mudarVelocidade");
		Assert.Equal (500, Gameplay.multiplicador);
	}

	[Fact]
	public void Botoes_de_personagem_na_reuniao_semanal_e_na_final ()
	{
		IniciarCena1 ();
		Gameplay gameplay = Objeto ("GameController").GetComponent<Gameplay> ();
		// The three flags follow the calls below: opening, weekly and final meeting; with opening
		// and weekly both true, the opening meeting's buttons apply.
		gameplay.avaliaBotoesEscolhaPersonagem (false, true, false);
		Assert.True (Interativo ("botaoANA") && Interativo ("botaoPRO"));
		Assert.False (Interativo ("botaoARQ") || Interativo ("botaoDES") || Interativo ("botaoCLI"));
		gameplay.avaliaBotoesEscolhaPersonagem (false, false, true);
		Assert.True (Interativo ("botaoARQ") && Interativo ("botaoCLI") && Interativo ("botaoDES"));
		Assert.False (Interativo ("botaoEXE"));
		// The opening meeting comes first.
		gameplay.avaliaBotoesEscolhaPersonagem (true, true, false);
		Assert.True (Interativo ("botaoEXE") && !Interativo ("botaoANA"));
	}
}
