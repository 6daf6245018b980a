/*
 * Runs a quiz minigame in which each question shows two foods with different processing levels and
 * asks for the more or the less processed one. Start reads the level's limits from the cycle
 * table, builds every question up front with GerarPerguntas, and makes the first one current.
 * Update is a state machine keyed by a string. In 'pergunta' it shows the question canvas and
 * polls TelaPergunta.feedback. The answer states show TelaResposta until that screen sets
 * sairTela, then either move to the next question or go to 'Inventario' and 'Feedback'. Each
 * answer is scored and recorded through the Log component on the same GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One generated question. alimento holds the two food ids in display order, and ladoCorreto is the
/// position (0 or 1) of the correct food in that order. np1 and np2 are the processing levels of
/// the shown foods, in the same order, kept as strings for the CSV log.
/// </summary>
[System.Serializable]
public class RowPergunta{
	public int[] alimento;
	public int ladoCorreto;
	public Sprite imagem1;
	public Sprite imagem2;
	public string textoPergunta;
	public string textoResposta;
	public string textoAlimento1;
	public string textoAlimento2;
	public float tempo;
	public string infoNp;
	public string np1;
	public string np2;

	public RowPergunta(int [] alimento, int ladoCorreto, Sprite img1, Sprite img2, string textoPergunta, string textoResposta, string textoAlimento1, string textoAlimento2, float tempo, string infoNp, string np1, string np2){
		this.alimento = alimento;
		this.ladoCorreto = ladoCorreto;
		this.imagem1 = img1;
		this.imagem2 = img2;
		this.textoPergunta = textoPergunta;
		this.textoResposta = textoResposta;
		this.textoAlimento1 = textoAlimento1;
		this.textoAlimento2 = textoAlimento2;
		this.tempo = tempo;
		this.infoNp = infoNp;
		this.np1 = np1;
		this.np2 = np2;
	}
}

public class GerenciadorMG2 : MonoBehaviour 
{
	public Log log;
    public LeAlimentosCSV alimentos;
    public LeCiclosCSV ciclos;
    public GameObject canvasTelaPergunta;
	public GameObject canvasTelaResposta;
	public GameObject canvasTelaFeedback;
    public GameObject canvasSlider;
	public GameObject canvasTelaInventario;
    public TelaPergunta telaPergunta;
	public TelaResposta telaResposta;
	public TelaFeedback telaDesempenho;
	public TelaInventario telaInventario;

    /// <summary>
    /// Level parameters, filled in Start from the cycle row for nivel. max_alim is also the number
    /// of questions generated, and max_cron is the number of seconds given to each question.
    /// </summary>
    public int max_alim;
    public float taxa_in;
    public float taxa_pro;
    public float taxa_ultra;
    public int max_cron;
    public int alimentos_disponiveis;

	public int qtdPerguntas;
	public int nivel;

	public int indiceAlimento;
	/// <summary>
	/// Queue of questions still to ask. The head (index 0) is the current question and is removed
	/// once its answer screen closes, except for the last question, which stays.
	/// </summary>
	public List<RowPergunta> infoPergunta;
	public string estadoAtual;
	/// <summary>
	/// Question that TelaPergunta copies in OnEnable, so it must be set before canvasTelaPergunta
	/// is activated.
	/// </summary>
	public RowPergunta infoAtual;
	public int tempo;
	public string textoPergunta;
    public string textoAlimento1;
    public string textoAlimento2;
    public Sprite imagem1;
	public Sprite imagem2;
    public GameObject GOdados;
    public gameData dados;

	public int miniGame = 2;

	//-------------------------------------------------------
	void Awake()
	{
        // The log is seeded here, so its running score starts from the player's saved total before
        // any answer is added.
        dados = GameObject.Find("GameData").GetComponent<gameData>();

		log = GetComponent<Log>();
        log.setDadosToLog(dados);

        // All screens start hidden, so the first pass of Update finds the question canvas inactive
        // and opens it with the first question.
        estadoAtual = "pergunta";
		canvasTelaResposta.SetActive (false);
		canvasTelaPergunta.SetActive (false);
		canvasTelaFeedback.SetActive (false);
        canvasTelaInventario.SetActive (false);
        canvasSlider.SetActive(true);
    }
    void Start()
    {
        estadoAtual = "pergunta";

        alimentos = GetComponentInChildren<LeAlimentosCSV>();
        ciclos = GetComponentInChildren<LeCiclosCSV>();

		infoPergunta = new List<RowPergunta>();

		alimentos_disponiveis = AlimentoInfo.totalAlimentos;

		// Every parameter is parsed from the same cycle row, looked up with nivel as a string. A
		// non-numeric field makes Parse throw, which stops Start before any question exists.
		max_alim = int.Parse(ciclos.Find_ciclo(nivel.ToString()).max_alim);
		taxa_in = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_in);
		taxa_pro = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_pro);
		taxa_ultra = float.Parse(ciclos.Find_ciclo(nivel.ToString()).taxa_ultra);
		max_cron = int.Parse(ciclos.Find_ciclo(nivel.ToString()).max_cron);

        // Generation has to come after the rates and max_alim are known, because GerarPerguntas
        // splits max_alim by those rates.
        GerarPerguntas();

        // Needs max_alim to be at least 1, because the indexer throws on an empty list.
        infoAtual = infoPergunta[0];
        
        telaPergunta = canvasTelaPergunta.GetComponent<TelaPergunta>();
		telaResposta = canvasTelaResposta.GetComponent<TelaResposta>();
		telaDesempenho = canvasTelaFeedback.GetComponent<TelaFeedback>();
   }
    
    /// <summary>
    /// Looks up food i in the CSV table and returns its name for "nome" or its processing level for
    /// "np". Any other option returns null.
    /// </summary>
    string getInfoAlimento(int i, string opc)
    {
        switch (opc)
        {
            case "nome":
                return alimentos.Find_item(i.ToString()).nome;
            case "np":
                return alimentos.Find_item(i.ToString()).np;

            default:
                return null;
        }

    }

	void Update()
	{
	  
		switch (estadoAtual)
        {
            case "pergunta":
              

                if (!canvasTelaPergunta.activeInHierarchy)
                {
					// infoAtual is refreshed from the queue head before the canvas is enabled,
					// because TelaPergunta copies it in OnEnable.
					infoAtual = infoPergunta[0];
					canvasTelaPergunta.SetActive (true);

                }
                else
                {
                    // feedback stays -1 until the screen records a click, an arrow key or a
                    // timeout. The values 0 and 1 are the chosen side, and 2 means the time ran
                    // out.
                    if (telaPergunta.feedback != -1)
                    {
                        canvasTelaPergunta.SetActive(false);

						// A match with ladoCorreto scores 7 points, and the elapsed time is
						// max_cron minus the time left. For example, with max_cron 20 and 12.5 s
						// left, the log records 7.5 s.
						if (telaPergunta.feedback == infoAtual.ladoCorreto )
                        {
							estadoAtual = "correto";
                            log.addLog(new LogRow(true, max_cron-telaPergunta.tempo, 7, System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), infoAtual, nivel));

                        } else if (telaPergunta.feedback == 2)
					    {
						    
						   Debug.Log("Tempo esgotado!");
						   // A timeout costs 5 points and records the full max_cron as the
						   // response time.
						   estadoAtual = "tempoEsgotou";
						   log.addLog(new LogRow(false, max_cron, -5, System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), infoAtual, nivel));

                        }
                        else
                        {
							// A wrong side costs 3 points. The log clamps the total score at zero.
							estadoAtual = "incorreto";
                            log.addLog(new LogRow(false, max_cron-telaPergunta.tempo, -3, System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), infoAtual, nivel));
                        }

                        
                    }

                }

                break;
			case "tempoEsgotou":
			case "incorreto":
            case "correto":
				// The three answer states share one flow: show the answer screen, wait for its
				// sairTela, then move on.
				if (!canvasTelaResposta.activeInHierarchy) {
					canvasTelaResposta.SetActive (true);
                }
                else
                {
					if (telaResposta.sairTela) {
						
						canvasTelaResposta.SetActive (false);

						// The head is removed only while another question remains. After the last
						// answer the list still holds that question, and the state moves to the
						// inventory.
						if (infoPergunta.Count > 1) {

							estadoAtual = "pergunta";
							infoPergunta.RemoveAt (0);
						} else {
							estadoAtual = "Inventario";
						}
                    }
                }
				
				break;
            case "Feedback":
                // The feedback canvas is opened once. When its sairTela is set, the state moves to
                // 'Inventario'.
                if(!canvasTelaFeedback.activeInHierarchy && !telaDesempenho.sairTela){
					canvasTelaFeedback.SetActive(true);
				}else if(telaDesempenho.sairTela)
				{
					estadoAtual = "Inventario";
				}
				break;

			case "Inventario":

				// Passing needs at least 70% of max_alim answered correctly. For example, 7 of 10
				// gives 0.7 and passes, while 6 of 10 does not. The float cast keeps the division
				// from truncating to 0.
				bool passouFase = ((float)log.totalAcertos / max_alim)>=0.7f ? true: false;
				
				// The inventory screen is opened once, with the pass result and a 10-second timer.
				// When it reports sairTela, the state moves to 'Feedback'.
				if(!canvasTelaInventario.activeInHierarchy && !telaInventario.sairTela)
                {
                    canvasTelaInventario.SetActive(true);
					telaInventario.passouFase = passouFase;
					telaInventario.timeLeft = 10f;
                }
                else if(telaInventario.sairTela)
				{
					estadoAtual = "Feedback";
				}
				break;

        }
        }



	/// <summary>
	/// Builds max_alim questions. Each pairs two foods not used before that have different
	/// processing levels. The first food drawn is always the correct answer, and the rates cap how
	/// many correct answers there are at each level.
	/// </summary>
	void GerarPerguntas(){
		// vetor para sortear os alimentos corretamente
		bool[] jaFoiEscolha = new bool[AlimentoInfo.totalAlimentos + 1];
		for (int i = 0; i < AlimentoInfo.totalAlimentos + 1; i++) {
			jaFoiEscolha [i] = false;
		}



		// 0 pouco
		// 1 pro 
		// 2 ultra
		int[] perguntas_ja_respondidas = new int[3];
		perguntas_ja_respondidas [0] = 0;
		perguntas_ja_respondidas [1] = 0;
		perguntas_ja_respondidas [2] = 0;

		int[] qtd_minimo_perguntas = new int[3];

		// Quotas per processing level of the correct food. For example, max_alim 10, taxa_in 0.3
		// and taxa_pro 0.5 give 3, 5 and 10 - 8 = 2. The third quota takes the remainder, so the
		// three always add up to max_alim.
		qtd_minimo_perguntas [0] = (int)Mathf.Round(taxa_in * max_alim);
		qtd_minimo_perguntas [1] = (int)Mathf.Round(taxa_pro * max_alim);
		qtd_minimo_perguntas [2] = max_alim - (qtd_minimo_perguntas [0] + qtd_minimo_perguntas [1]);

		// enquanto não lotar a quantidade de alimentos
		for (int i = 0; i < max_alim; i++) {
			int indice1 = 0, indice2 = 0, np1 = 0, np2 = 0;
			bool flag;
			//loop para achar os alimentos do jogo
			do {
				flag = true;
				indice1 = UnityEngine.Random.Range (1, AlimentoInfo.totalAlimentos + 1);
				
				//se já foi usado, recomece o do while
				if (jaFoiEscolha [indice1]) { // vetor bool consistido em true caso o alimento tenha sido escolhido
					flag = false;
					// In a do-while, continue jumps straight to the condition, which repeats the
					// draw because flag is false.
					continue;
				}
				np1 = AlimentoInfo.valueOf (indice1).np;
				// acrescenta no vetor perguntas já repondidas 
				// verifica se já temos o peso máximo de perguntas do tipo de processamento (np1)
				if (perguntas_ja_respondidas [np1] < qtd_minimo_perguntas [np1]){
					perguntas_ja_respondidas [np1]++;
					//sorteia o indice do alimento 2 com processamento diferente
					do {
						indice2 = UnityEngine.Random.Range (1, AlimentoInfo.totalAlimentos + 1);
						np2 = AlimentoInfo.valueOf (indice2).np;
					} while (jaFoiEscolha [indice2] || np1 == np2);
				}else {
					flag = false;
				}			
			} while(!flag);


			// Both foods are marked only after the pair is settled, so neither can appear in a
			// later question.
			jaFoiEscolha [indice1] = true;
			jaFoiEscolha [indice2] = true;

			// Because the first food is the answer, the question asks for the more processed food
			// when its level is higher and for the less processed one otherwise. The levels never
			// tie here.
			string info = (np1 > np2) ? "mais" : "menos";//relação de processamento

			// The integer overload of Random.Range excludes its upper bound, so ladoCerto is 0 or
			// 1. It chooses which side shows the correct food.
			int ladoCerto = Random.Range(0, 2);
			int[] inidiceAlimentos = new int[2];
			if (ladoCerto == 0)
			{
				inidiceAlimentos[0] = indice1;
				inidiceAlimentos[1] = indice2;
			}
			else
			{
				inidiceAlimentos[0] = indice2;
				inidiceAlimentos[1] = indice1;
			}

			// atribuir a imagem correspondente aos índices
			Sprite img1 = Resources.Load<Sprite> (inidiceAlimentos [0].ToString ());
			Sprite img2 = Resources.Load<Sprite> (inidiceAlimentos [1].ToString ());


			float tempo = max_cron;
			string alimento1 = AlimentoInfo.valueOf (inidiceAlimentos [0]).nome;
			string alimento2 = AlimentoInfo.valueOf (inidiceAlimentos [1]).nome;
			string textoPergunta = "Escolha o alimento " + info + " processado";

			// The answer text always names the correct food first, whichever side shows it. infoNp
			// records the same relation by id for the log.
			string textoResposta = string.Format("O alimento {0} é {1} processado que {2}",AlimentoInfo.valueOf(indice1).nome,info,AlimentoInfo.valueOf(indice2).nome);
			string infoNp = string.Format("{0} eh {1} processado que {2}", indice1, info, indice2);

			// Levels are stored in display order, matching alimento.
			string np1str = AlimentoInfo.valueOf(inidiceAlimentos[0]).np.ToString();
			string np2str = AlimentoInfo.valueOf(inidiceAlimentos[1]).np.ToString();
			infoPergunta.Add(new RowPergunta(inidiceAlimentos, ladoCerto, img1, img2, textoPergunta, textoResposta, alimento1, alimento2, tempo, infoNp, np1str, np2str));
			
			Debug.Log("Pergunta " + i + ":");
		        Debug.Log("              Alimento correto: " + AlimentoInfo.valueOf (indice1).item + " " +
		                  AlimentoInfo.valueOf (indice1).nome);
		        Debug.Log("              Alimento errado:  " + AlimentoInfo.valueOf (indice2).item + " " +
		                  AlimentoInfo.valueOf (indice2).nome);
			Debug.Log("informação do alimento correto: " + info + " processado");
			Debug.Log("-----------------------------------------------------");
		}

		jaFoiEscolha = null;
	}
}
