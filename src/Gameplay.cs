/*
 * Simulates an office workday on a game clock that runs 1000 times faster than real time while no
 * meeting is active. The clock drives the sun and ambient light, reveals the weekly activity
 * boards and ends each day by lowering five team values shown on colored sliders. While any
 * meeting flag is set, the clock stops and Update runs a meeting sequence instead: cards, a timed
 * wait, then an overlay fade that clears the flags. Pauses work by setting Time.timeScale to 0 and
 * showing a panel. Most state is public static so other scripts can read and change it. The game
 * ends on day 28 or when any value drops to zero.
 */
using UnityEngine;
using UnityEngine.UI; 

public class Gameplay : MonoBehaviour {

	Text tempoTexto;

	/// <summary>
	/// Game clock in seconds: day = tempo/86400 and hour = (tempo/3600) mod 24.
	/// </summary>
	public static float tempo;
	/// <summary>
	/// Game seconds per real second; at 1000, one real second moves the clock about 17 minutes.
	/// </summary>
	public static float multiplicador;
	/// <summary>
	/// Real seconds spent in a weekly or end-of-project meeting; unlike the clock, it is not
	/// multiplied by multiplicador.
	/// </summary>
	public static float tempoReuniao;
	/// <summary>
	/// Timer between activity cards in the initial meeting, scaled by multiplicador and reset after
	/// each card.
	/// </summary>
	public static float tempoMostrarAtividadeReuniaoInicial;
	/// <summary>
	/// Hour at which the workday ends; the end-of-day logic fires at this hour and at the next one.
	/// </summary>
	private int fimDia;
	/// <summary>
	/// Next activity card to show, from 1 to 4; reaching 5 ends the card sequence.
	/// </summary>
	private int atividadeAtualReuniaoInicial;
	/// <summary>
	/// Compared against 9 during the fade-out to set stop; reset to 0 when a meeting ends and on
	/// every workday frame.
	/// </summary>
	public static int qtdTerminaramReuniao;

	/// <summary>
	/// Chooses one of seven fixed camera poses; Update rewrites the camera every frame, and values
	/// outside 1–7 leave it where it is.
	/// </summary>
	public static int cameraValue;

	/// <summary>
	/// True means the end-of-day panel pauses the game; false lets the day end on its own.
	/// </summary>
	private bool ativarMenuFimDia;
	/// <summary>
	/// Answer used when the day ends without the panel; false costs extra COM, SIM and FED.
	/// </summary>
	private bool respFimDia;
	private bool ativarMenuFimSemana;
	private bool respFimSemana;
	/// <summary>
	/// Limits the pair-programming prompt to once per board morning; cleared at 17:00 on days 6, 13
	/// and 20.
	/// </summary>
	private bool respProgramacaoPar;

	/// <summary>
	/// Set when the meeting's main phase is over; the fade-out then clears the meeting flags.
	/// </summary>
	private bool fimReuniao;
	/// <summary>
	/// Meeting modes. While any of them is true, the clock stands still and Update runs the meeting
	/// branch.
	/// </summary>
	public static bool reuniaoInicial;
	public static bool reuniaoSemanal;
	public static bool reuniaoFimProjeto;
	/// <summary>
	/// When true, end-of-day losses are drawn from 0–1 instead of 0.5–5.5.
	/// </summary>
	public static bool programacaoPar;
	/// <summary>
	/// Direction of the overlay fade: true raises its alpha and false lowers it.
	/// </summary>
	public static bool fadeOut;
	public static bool terminarReuniao;
	public static bool stop;

	/// <summary>
	/// Panels shown by Update; this class never assigns them, so they must be set before the frames
	/// that use them.
	/// </summary>
	public static GameObject objFimDia;
	public static GameObject objFimSemana;
	public static GameObject objProgramacaoPar;
	public static GameObject objFimJogoFalha;
	public static GameObject objFimJogoReuniao;
	public static GameObject Fade;

	public static GameObject Atv1, Atv2, Atv3, Atv4;
	public static GameObject mensagemFinalProjeto;

	/// <summary>
	/// Team values that start at 100 and have no clamping; any value at 0 or below ends the game.
	/// </summary>
	public static float comunicacao;
	public static float simplicidade;
	public static float feedback;
	public static float coragem;
	public static float respeito;

	private Light luzSol;
    private GameObject QuadroA1;
    private GameObject QuadroA2;
    private GameObject QuadroA3;
    private GameObject QuadroA4;
    private GameObject QuadroL1;
    private GameObject QuadroL2;
    private GameObject QuadroL3;

    public static GameObject botaoANA;
    public static GameObject botaoARQ;
    public static GameObject botaoCLI;
    public static GameObject botaoEXE;
    public static GameObject botaoDES;
    public static GameObject botaoGER;
    public static GameObject botaoPRO;
    public static GameObject botaoRED;
    public static GameObject botaoRequisitos;
    public static GameObject botaoHistoriasAtividades;

	public static GameObject menuAtividadeReuniaoInicial;
	public static Text textoTituloAtividadeReuniaoInicial;
	public static Text textoCorpoAtividadeReuniaoInicial;

	Slider sliderCOM;
	Slider sliderSIM;
	Slider sliderFED;
	Slider sliderCOR;
	Slider sliderRES;
	
	Image imgCOM;
	Image imgSIM;
	Image imgFED;
	Image imgCOR;
	Image imgRES;

	AudioSource audio;

	/// <summary>
	/// Sets the value of the Slider on the first object with the tag and returns that Slider.
	/// Returns null if no object has the tag or the object has no Slider, so callers must check
	/// before use.
	/// </summary>
	public static Slider iniciaSlider(string tag, float value)
	{
		GameObject objeto = GameObject.FindGameObjectWithTag(tag);
		
		if(objeto != null)
		{
			Slider s = objeto.GetComponent<Slider>();
			if(s != null)
			    s.value = value;
			return s;
		}
		return null;
	}

	/// <summary>
	/// Maps a slider value to a band: below 30 is red, 30 up to under 70 is yellow, and 70 or more
	/// is green. For example, 29.9 is red, 30 is yellow and 70 is green; a null slider gives black.
	/// </summary>
	Color avaliaCor(Slider s)
	{
		if(s != null)
		{
			
			if(s.value < 70)
			{
				if(s.value < 30)
				{
					return Color.red;
				}
				else
				{
					return Color.yellow;
				}
			}
			else
			{
				return Color.green;
			}
		}
		return Color.black;
	}

	/// <summary>
	/// Adds num with no bounds check; callers pass negative amounts to lower the value.
	/// </summary>
	public void alteraCOM(float num){
		comunicacao += num;
	}

	public void alteraSIM(float num){
		simplicidade += num;
	}

	public void alteraFED(float num){
		feedback += num;
	}

	public void alteraCOR(float num){
		coragem += num;
	}

	public void alteraRES(float num){
		respeito += num;
	}

    /// <summary>
    /// Sets which character buttons can be picked for the current meeting. Flags are checked in the
    /// order initial, weekly, end-of-project, so the first true flag wins. The last branch runs
    /// only when rF alone is set, and no flag at all gives the workday set.
    /// </summary>
    public void avaliaBotoesEscolhaPersonagem(bool rI, bool rS, bool rF){
        if(!rI && !rS && !rF){
            botaoANA.GetComponent<Button>().interactable = true;
            botaoARQ.GetComponent<Button>().interactable = true;
            botaoCLI.GetComponent<Button>().interactable = false;
            botaoEXE.GetComponent<Button>().interactable = false;
            botaoDES.GetComponent<Button>().interactable = true;
            botaoGER.GetComponent<Button>().interactable = true;
            botaoPRO.GetComponent<Button>().interactable = true;
            botaoRED.GetComponent<Button>().interactable = true;
        }else if (rI){
            botaoANA.GetComponent<Button>().interactable = false;
            botaoARQ.GetComponent<Button>().interactable = false;
            botaoCLI.GetComponent<Button>().interactable = true;
            botaoEXE.GetComponent<Button>().interactable = true;
            botaoDES.GetComponent<Button>().interactable = false;
            botaoGER.GetComponent<Button>().interactable = true;
            botaoPRO.GetComponent<Button>().interactable = false;
            botaoRED.GetComponent<Button>().interactable = true;
        }else if (rS){
            botaoANA.GetComponent<Button>().interactable = true;
            botaoARQ.GetComponent<Button>().interactable = false;
            botaoCLI.GetComponent<Button>().interactable = false;
            botaoEXE.GetComponent<Button>().interactable = false;
            botaoDES.GetComponent<Button>().interactable = false;
            botaoGER.GetComponent<Button>().interactable = true;
            botaoPRO.GetComponent<Button>().interactable = true;
            botaoRED.GetComponent<Button>().interactable = true;
        }else{
            botaoANA.GetComponent<Button>().interactable = true;
            botaoARQ.GetComponent<Button>().interactable = true;
            botaoCLI.GetComponent<Button>().interactable = true;
            botaoEXE.GetComponent<Button>().interactable = false;
            botaoDES.GetComponent<Button>().interactable = true;
            botaoGER.GetComponent<Button>().interactable = true;
            botaoPRO.GetComponent<Button>().interactable = true;
            botaoRED.GetComponent<Button>().interactable = true;
        }
    }
    
    /// <summary>
    /// Resets every static field too, since static values persist when a scene is loaded again.
    /// </summary>
    void Start () {
		tempo = 25200; //Começar as 7h
		multiplicador = 1000;
		tempoReuniao = 0;
		tempoMostrarAtividadeReuniaoInicial = 0;
		fimDia = 17;
		atividadeAtualReuniaoInicial = 1;
		qtdTerminaramReuniao = 0;
		cameraValue = 5;

		ativarMenuFimDia = true;
		respFimDia = true;
		ativarMenuFimSemana = true;
		respFimSemana = true;
		respProgramacaoPar = false;

		fimReuniao = false;
		reuniaoInicial = true;
		reuniaoSemanal = false;
		reuniaoFimProjeto = false;
		programacaoPar = false;
		fadeOut = false;
		terminarReuniao = false;
		stop = false;

		comunicacao = 100f;
		simplicidade = 100f;
		feedback = 100f;
		coragem = 100f;
		respeito = 100f;

		//Comecar com o jogo pausado
		Time.timeScale = 0;
		
		//Recuperar o texto do relogio
		tempoTexto = GameObject.FindGameObjectWithTag("textoTempo").GetComponent<Text>();
		
		//Recuperar a luz do sol, para uso posterior
		luzSol = GameObject.FindGameObjectWithTag("Sol").GetComponent<Light>();

		//Inicializar os sliders e recuperar suas cores
		sliderCOM = iniciaSlider("ValorCOM", 100f);
		sliderSIM = iniciaSlider("ValorSIM", 100f);
		sliderFED = iniciaSlider("ValorFED", 100f);
		sliderCOR = iniciaSlider("ValorCOR", 100f);
		sliderRES = iniciaSlider("ValorRES", 100f);
		
		imgCOM = GameObject.FindGameObjectWithTag("ValorCOMCor").GetComponent<Image>();
		imgSIM = GameObject.FindGameObjectWithTag("ValorSIMCor").GetComponent<Image>();
		imgFED = GameObject.FindGameObjectWithTag("ValorFEDCor").GetComponent<Image>();
		imgCOR = GameObject.FindGameObjectWithTag("ValorCORCor").GetComponent<Image>();
		imgRES = GameObject.FindGameObjectWithTag("ValorRESCor").GetComponent<Image>();


		//Inicializar os quadros com as histórias/atividades da semana
		QuadroA1 = GameObject.FindGameObjectWithTag("QuadroA1");
		// The boards stay hidden until Update reveals them on days 7, 14, 21 and 28 at 7:00.
		QuadroA1.SetActive(false);
		
		QuadroA2 = GameObject.FindGameObjectWithTag("QuadroA2");
		QuadroA2.SetActive(false);
		
		QuadroA3 = GameObject.FindGameObjectWithTag("QuadroA3");
		QuadroA3.SetActive(false);
		
		QuadroA4 = GameObject.FindGameObjectWithTag("QuadroA4");
		QuadroA4.SetActive(false);
		
		QuadroL1 = GameObject.FindGameObjectWithTag("QuadroL1");
		QuadroL1.SetActive(false);
		
		QuadroL2 = GameObject.FindGameObjectWithTag("QuadroL2");
		QuadroL2.SetActive(false);
		
		QuadroL3 = GameObject.FindGameObjectWithTag("QuadroL3");
		QuadroL3.SetActive(false);

        // Inicializa botões de escolher personagen
        botaoRequisitos = GameObject.FindGameObjectWithTag("botaoRequisitos");
        botaoHistoriasAtividades = GameObject.FindGameObjectWithTag("botaoHistoriasAtividades");

        // May be null; Update checks it before playing or stopping.
        audio = GetComponent<AudioSource>();
	}

	/// <summary>
	/// Runs every frame, even while paused. With timeScale at 0, deltaTime is 0, so the clock,
	/// meeting timers and fade all hold still while a panel is open.
	/// </summary>
	void Update () {

		Transform cameraTransform = Camera.main.transform;

		switch (cameraValue)
		{
		case 1: //Quina 1
			cameraTransform.position = new Vector3(-3.6f, 2.1f, -5.7f);
			cameraTransform.rotation = Quaternion.Euler(20f, 45f, 0);
			break;
		case 2: //Quina 2
			cameraTransform.position = new Vector3(-3.6f, 2.1f, 5.7f);
			cameraTransform.rotation = Quaternion.Euler(20f, 135f, 0);
			break;
		case 3: //Quina 3
			cameraTransform.position = new Vector3(3.6f, 2.1f, 5.7f);
			cameraTransform.rotation = Quaternion.Euler(20f, 225f, 0);
			break;
		case 4: //Quina 4
			cameraTransform.position = new Vector3(1.2f, 1.35f, 4.4f);
			cameraTransform.rotation = Quaternion.Euler(0, 0, 0);
			break;
		case 5://Quina 5
			cameraTransform.position = new Vector3(3.6f, 2.1f, -5.7f);
			cameraTransform.rotation = Quaternion.Euler(20f, 315f, 0);
			break;
		case 6:
			cameraTransform.position = new Vector3(1f, 2.1f, -1f);
			cameraTransform.rotation = Quaternion.Euler(20f, 0f, 0);
			break;
		case 7:
			cameraTransform.position = new Vector3(0f, 2.1f, 2f);
			cameraTransform.rotation = Quaternion.Euler(20f, 315f, 0);
			break;
		}

		// The requirements and stories buttons stay locked for the whole initial meeting.
		if(!reuniaoInicial){
			botaoRequisitos.GetComponent<Button>().interactable = true;
			botaoHistoriasAtividades.GetComponent<Button>().interactable = true;
		}else{
			botaoRequisitos.GetComponent<Button>().interactable = false;
			botaoHistoriasAtividades.GetComponent<Button>().interactable = false;
		}

        avaliaBotoesEscolhaPersonagem(reuniaoInicial, reuniaoSemanal, reuniaoFimProjeto);

		if(!reuniaoFimProjeto && !reuniaoSemanal && !reuniaoInicial)
		{
			fimReuniao = false;
			terminarReuniao = false;
			stop = false;
			qtdTerminaramReuniao = 0;
			
			// Keeps the overlay set to fade in, so the next meeting opens by darkening the screen.
			fadeOut = true;
			
			//Atualizando tempo de tela, usando intervalo de tempo em segundos
			tempo += Time.deltaTime*multiplicador;
			
			//Convertendo segundos excedentes em dias
			int dias = (int)(tempo/86400);
			
			//Convertendo segundos excedentes em horas
			int horas = (int)(tempo/3600)%24;
			
			//Convertendo segundos excedentes em minutos
			int minutos = (int)(tempo/60)%60;
			
			//Atualizando texto do relogio da câmera de segurança
			tempoTexto.text = "Dia " + (dias) + "\nHora " + horas;
			
			//Setar o movimento do sol, luz de ambiente, setar a direcao dele de acordo com a hora
			luzSol.intensity = 1 - (((horas-7)*60+minutos)/1200f);
			// At 7:00 the intensity is 1, and at 17:00 it is 1 - 600/1200 = 0.5; ambient and
			// reflection light follow the sun.
			RenderSettings.ambientIntensity = luzSol.intensity;
			RenderSettings.reflectionIntensity = luzSol.intensity;
			
			//Iremos fazer os quadros de atividades aparecerem todo dia 7, 14, 21, 28 as 7h
			if((dias == 0 || dias == 7 || dias == 14 || dias == 21 || dias == 28) && horas == 7)
			{
				//Recupera a cor do quadrado em branco
				Color cor1 = Atv1.GetComponent<Image>().color;
				Color cor2 = Atv2.GetComponent<Image>().color;
				Color cor3 = Atv3.GetComponent<Image>().color;
				Color cor4 = Atv4.GetComponent<Image>().color;


				// Day 7 hides marker 1 and shows marker 2; days 14 and 21 move the marker one step
				// further. On day 0 nothing changes, so the colors are written back as they were.
				if(dias == 7)
				{
					QuadroA1.SetActive(true);
					
					//Definindo que a atividade1 esta inativa
					cor1.a = 0;
					
					cor2.a = 1;

					
				}
				else if(dias == 14)
				{
					//Definindo que a atividade2 esta inativa
					cor2.a = 0;
					cor3.a = 1;

					QuadroA2.SetActive(true);
					QuadroL1.SetActive(true);
				}
				else if (dias == 21)
				{
					//Definindo que a atividade3 esta inativa
					cor3.a = 0;
					cor4.a = 1;

					QuadroA3.SetActive(true);
					QuadroL2.SetActive(true);
				}
				else if (dias == 28)
				{
					//A ultima tarefa nao eh escondida
					QuadroA4.SetActive(true);
					QuadroL3.SetActive(true);
				}

				//Atualizando cor que esta na image
				Atv1.GetComponent<Image>().color = cor1;
				Atv2.GetComponent<Image>().color = cor2;
				Atv3.GetComponent<Image>().color = cor3;
				Atv4.GetComponent<Image>().color = cor4;

				// Offered once per board morning and never on day 28. The flag is set even when
				// the game was already paused on this frame, and then the prompt is not shown that
				// morning.
				if(dias != 28 && respProgramacaoPar == false)
				{
					if(Time.timeScale == 1)
					{
						objProgramacaoPar.SetActive(true);
						Time.timeScale = 0;
					}
				
					respProgramacaoPar = true;
				}
				
			}
			
			
			//Todo dia 6, 13, 20 que nao são so de REUNIAO, vai ocorrer a pergunta sobre o fim de semana antes de realmente acabar
			if(dias == 6 || dias == 13 || dias == 20)
			{

				// At 17:00 on days 6, 13 and 20 the weekend question comes first. Without the
				// panel, respFimSemana decides whether the weekly meeting starts; declining costs
				// 18.75 COM, 11.25 SIM and 33.75 FED.
				if(horas == fimDia)
				{
					//Desativa sempre ao encerrar o dia anterior a possibilidade de mostrar a mesma coisa
					programacaoPar = false;


					if(ativarMenuFimSemana)
					{
						//Dando uma ligeira pausada
						if(Time.timeScale == 1)
						{
							objFimSemana.SetActive(true);
							Time.timeScale = 0;
						}

					}else
					{
						if(Time.timeScale == 1)
						{
							reuniaoSemanal = respFimSemana;
							if(!respFimSemana){
								alteraCOM(-18.75f);
								alteraSIM(-11.25f);
								alteraFED(-33.75f);
							}
							
						}
					}
					
					// Cleared so the prompt can appear again on the next board morning.
					respProgramacaoPar = false;
				}

			}
			
			//Fim do dia, nas horas 17 ou 18
			if(horas == fimDia || horas == fimDia+1)
			{
				// Both end-of-day paths first take a random loss from all five values; the loss is
				// smaller while pair programming is on.
				if(ativarMenuFimDia)
				{
					//Dando uma ligeira pausada
					if(Time.timeScale == 1)
					{
						if(!programacaoPar)
						{
							alteraCOM(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraSIM(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraFED(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraCOR(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraRES(-UnityEngine.Random.Range(0.5f, 5.5f));
						}else
						{
							alteraCOM(-UnityEngine.Random.Range(0f, 1f));
							alteraSIM(-UnityEngine.Random.Range(0f, 1f));
							alteraFED(-UnityEngine.Random.Range(0f, 1f));
							alteraCOR(-UnityEngine.Random.Range(0f, 1f));
							alteraRES(-UnityEngine.Random.Range(0f, 1f));
						}
						objFimDia.SetActive(true);
						
						Time.timeScale = 0;
					}
				}else
				{
					if(Time.timeScale == 1)
					{
						if(!programacaoPar)
						{
							alteraCOM(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraSIM(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraFED(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraCOR(-UnityEngine.Random.Range(0.5f, 5.5f));
							alteraRES(-UnityEngine.Random.Range(0.5f, 5.5f));
						}else
						{
							alteraCOM(-UnityEngine.Random.Range(0f, 1f));
							alteraSIM(-UnityEngine.Random.Range(0f, 1f));
							alteraFED(-UnityEngine.Random.Range(0f, 1f));
							alteraCOR(-UnityEngine.Random.Range(0f, 1f));
							alteraRES(-UnityEngine.Random.Range(0f, 1f));
						}

						// For example, 17:00 on day 3 becomes 7:00 on day 4; reaching this at
						// 18:xx lands at 8:xx.
						tempo += 50400; //14 horas

						if(!respFimDia)
						{
							alteraCOM(-2.5f);
							alteraSIM(-1.5f);
							alteraFED(-4.5f);
						}
					}
				}
			}

			// The sliders are written only in the workday branch, so during meetings they keep
			// their last values.
			if(sliderCOM != null)
			{
				sliderCOM.value = comunicacao;
			}

			if(sliderSIM != null)
			{
				sliderSIM.value = simplicidade;
			}

			if(sliderFED != null)
			{
				sliderFED.value = feedback;
			}

			if(sliderCOR != null)
			{
				sliderCOR.value = coragem;
			}

			if(sliderRES != null)
			{
				sliderRES.value = respeito;
			}
			
			// Keeps the settings toggles checked while the matching panel is turned off, in line
			// with the inverted setters.
			GameObject[] objs = GameObject.FindGameObjectsWithTag("t1");
			
			if(objs!=null)
			{
				foreach(GameObject obj in objs)
				{
					Toggle t = obj.GetComponent<Toggle>();
					t.isOn = !ativarMenuFimDia;
				}
			}
			
			objs = GameObject.FindGameObjectsWithTag("t2");
			
			if(objs!=null)
			{
				foreach(GameObject obj in objs)
				{
					Toggle t = obj.GetComponent<Toggle>();
					t.isOn = !ativarMenuFimSemana;
				}
			}
			
			//Termina o jogo após encerrado último dia de reunião
			if(dias == 28)
			{
				Time.timeScale = 0;
				objFimJogoReuniao.SetActive(true);

			}

			//Termina o jogo antes da hora se algum atributo zerar
			if(comunicacao <= 0 || simplicidade <= 0 || feedback <= 0 || coragem <= 0 || respeito <= 0)
			{
				Time.timeScale = 0;
				objFimJogoFalha.SetActive(true);
				
			}
			
			
		}else{

			// Meeting branch: background audio starts again whenever it stops. Play(ulong) takes a
			// delay in samples, so each start waits a random 0 to 10000 samples.
			if (audio != null && !audio.isPlaying)
			{
				audio.Play((ulong)UnityEngine.Random.Range(0f, 10000f));
			}


			//Checa se ainda nao terminou fade out, no inicio dos dias e após o encerramento do anterior
			if(!fimReuniao)
			{

				//Mudando o texto do fade out
				Fade.GetComponentInChildren<Text>().text = "Organizando reunião...";

				if(reuniaoInicial)
				{
					// Cards appear every 7000–10000 scaled seconds, which is about 7–10 real
					// seconds at multiplicador 1000. The bound is drawn again on every frame.
					tempoMostrarAtividadeReuniaoInicial += Time.deltaTime*multiplicador;
					
					//Apenas 4 atividades
					if(atividadeAtualReuniaoInicial < 5)
					{
						if(tempoMostrarAtividadeReuniaoInicial > UnityEngine.Random.Range(7000f, 10000f))
						{
							switch(atividadeAtualReuniaoInicial)
							{
							case 1: 
								textoTituloAtividadeReuniaoInicial.text = "HISTÓRIA/ATIVIDADE 1";
								textoCorpoAtividadeReuniaoInicial.text = "A primeira história tem a seguinte descrição sumária: Inserir um aluno. A duração dessa atividade será de uma semana.";
								break;
							case 2:
								textoTituloAtividadeReuniaoInicial.text = "HISTÓRIA/ATIVIDADE 2";
								textoCorpoAtividadeReuniaoInicial.text = "A segunda história consiste em: Buscar uma atividade do evento pelo nome parcial ou total. A duração dessa atividade será de uma semana.";
								break;
							case 3:
								textoTituloAtividadeReuniaoInicial.text = "HISTÓRIA/ATIVIDADE 3";
								textoCorpoAtividadeReuniaoInicial.text = "Já a terceira história deve: Listar todas as atividades do evento, mostrando quantidade de vagas disponíveis. A duração dessa atividade será de uma semana.";
								break;
							case 4:
								textoTituloAtividadeReuniaoInicial.text = "HISTÓRIA/ATIVIDADE 4";
								textoCorpoAtividadeReuniaoInicial.text = "A quarta e última história tem a seguinte descrição sumária: Efetivar cadastro do aluno em atividade do evento. A duração dessa atividade será de uma semana.";
								break;
							}
							
							// The card panel pauses only a running game; the card text and the
							// counter move on either way.
							if(Time.timeScale == 1)
							{
								menuAtividadeReuniaoInicial.SetActive(true);
								Time.timeScale = 0;
							}
							
							atividadeAtualReuniaoInicial++;
							tempoMostrarAtividadeReuniaoInicial = 0;
						}
					}else
					{
						// After card 4, the meeting ends on the next unpaused frame: the overlay
						// alpha goes back to 0 and the fade rises again.
						if(Time.timeScale == 1)
						{
							fadeOut = true;
							
							Color c = Fade.GetComponent<Image>().color;
							c.a = 0;
							Fade.GetComponent<Image>().color = c;
							
							fimReuniao = true;
						}
					}
				}else
				{
					// Weekly and end-of-project meetings last about 15–20 real seconds because
					// this timer leaves out multiplicador.
					tempoReuniao += Time.deltaTime;
					if(tempoReuniao > UnityEngine.Random.Range(15f, 20f))
					{
						fadeOut = true;
						
						Color c = Fade.GetComponent<Image>().color;
						c.a = 0;
						Fade.GetComponent<Image>().color = c;
						
						fimReuniao = true;
					}
				}

			}else
			{
				//Mudando o texto do fade out
				Fade.GetComponentInChildren<Text>().text = "Terminando reunião...";

				// An end-of-project meeting shows the closing message, hides the overlay and
				// pauses instead of going back to the workday.
				if(reuniaoFimProjeto)
				{

					if(Time.timeScale == 1)
					{
						mensagemFinalProjeto.SetActive(true);
						Fade.SetActive(false);
						Time.timeScale = 0;
					}

				}

			}


			// The overlay alpha climbs 1 per second up to 2.5, then falls 1.5 per second down to
			// 0.5. Alpha above 1 looks opaque, so the climb past 1 works as a hold: from 0 the
			// rise takes 2.5 s and the fall about 1.3 s.
			if(Time.timeScale == 1)
			{

				Color c = Fade.GetComponent<Image>().color;


				if(fadeOut)
				{

					if(c.a < 2.5f)
					{
						// terminarReuniao switches on once the overlay is opaque in the final
						// phase.
						if(c.a >= 1f && fimReuniao)
						{
							terminarReuniao = true;
						}

						Fade.SetActive(true);
						c.a += Time.deltaTime * 1f;
						Fade.GetComponent<Image>().color = c;
					}else
					{
						fadeOut = false;
					}

				}else
				{
					// Once 9 or more have finished, stop marks the meeting's end.
					if(qtdTerminaramReuniao >= 9)
					{
						terminarReuniao = false;
						stop = true;
					}

					if(c.a > .5f)
					{
						Fade.SetActive(true);
						c.a -= Time.deltaTime * 1.5f;
						Fade.GetComponent<Image>().color = c;
					}else
					{
						Fade.SetActive(false);

						// The meeting is fully done: its flags and counters are cleared so the
						// next frame runs the workday branch. reuniaoFimProjeto is left unchanged.
						if(fimReuniao)
						{
							tempoReuniao = 0;
							reuniaoSemanal = false;
							reuniaoInicial = false;
							fimReuniao = false;
							stop = false;
							multiplicador = 1000;
							qtdTerminaramReuniao = 0;

							if(audio != null && audio.isPlaying)
							{
								audio.Stop();
							}

						}
					}
				}
			}
		}

		// Colors are refreshed every frame in both branches, from the sliders' current values.
		if(imgCOM != null)
		{
			imgCOM.color = avaliaCor(sliderCOM);
		}

		if(imgSIM != null)
		{
			imgSIM.color = avaliaCor(sliderSIM);
		}

		if(imgFED != null)
		{
			imgFED.color = avaliaCor(sliderFED);
		}

		if(imgCOR != null)
		{
			imgCOR.color = avaliaCor(sliderCOR);
		}

		if(imgRES != null)
		{
			imgRES.color = avaliaCor(sliderRES);
		}

	}
	
	
	/// <summary>
	/// Stores the inverse, so passing true, for example from a checked toggle, turns the panel off.
	/// </summary>
	public void setAtivarMenuFimDia(bool value)
	{
		ativarMenuFimDia = !value;
	}
	
	public void setRespFimDia(bool value)
	{
		respFimDia = value;
	}
	
	public void setAtivarMenuFimSemana(bool value)
	{
		ativarMenuFimSemana = !value;
	}
	
	/// <summary>
	/// Also sets reuniaoSemanal, so a yes starts the weekly meeting on the next frame.
	/// </summary>
	public void setRespFimSemana(bool value)
	{
		respFimSemana = value;
		reuniaoSemanal = value;
	}
	
	/// <summary>
	/// Starting the end-of-project meeting also turns pair programming off.
	/// </summary>
	public void setReuniaoFimProjeto(bool value)
	{
		reuniaoFimProjeto = value;
		if(value)
		{
			programacaoPar = false;
		}

	}

	public static bool getReuniaoFimProjeto()
	{
		return reuniaoFimProjeto;
	}

	public void setProgramacaoPar(bool value)
	{
		programacaoPar = value;
	}
	
}
