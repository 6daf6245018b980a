/*
 * Shows the end-of-round summary. Start hides the progress slider, reads totals from the manager's
 * Log and level limits, computes time and bonus, writes the text, and appends the log to the CSV
 * file. Its button sets sairTela, which Update uses to hide this GameObject and which the manager
 * polls to change state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelaFeedback : MonoBehaviour {

    public GameObject GODesempenho;
    public GameObject GOGerenciador2;
	public GerenciadorMG2 Gerenciador2;
	public GameObject canvasSlider;
	public Log log;

	public string snivel;

	public bool sairTela;
	public Text infotxt;

	public int Nivel;
	public int Perguntas;
	public int Erros;
	public int Acertos;
	public int TempoDisponivel;
	public int TempoUtilizado;
	public int TempoNaoUtilizado;
	public int bonus;
	public int pontuacaoTotal;
	public Button botaoSair;


	void Start () {
		
		canvasSlider.SetActive(false);

		this.Gerenciador2 = GOGerenciador2.GetComponent<GerenciadorMG2>();
		log = GOGerenciador2.GetComponent<Log>();
		

		Nivel = this.Gerenciador2.nivel;
		Perguntas = this.Gerenciador2.max_alim;
		Erros = log.totalErros;
		Acertos = log.totalAcertos;
		// Available time is seconds per question times the number of questions. Used time is
		// log.tempoTotal rounded to an integer, for example 20 × 10 = 200 available and 200 - 142
		// = 58 unused.
		TempoDisponivel = this.Gerenciador2.max_cron * this.Gerenciador2.max_alim;
		TempoUtilizado = (int) System.Math.Round(log.tempoTotal);
		TempoNaoUtilizado = TempoDisponivel - TempoUtilizado;
		// The 100-point bonus is given only when every question was answered correctly. It is
		// added to the displayed total, not to log.pontuacao.
		bonus = (Acertos == Perguntas) ? 100 : 0;
        pontuacaoTotal = log.pontuacao + bonus;

        // Levels 1 and 2 get their own names. Any other value, including 0 or 3, shows the
        // advanced label.
        if (Nivel == 1)
        {
            snivel = "Básico";
        }
        else if (Nivel == 2)
        {
            snivel = "Intermediario";
        }
        else
        {
            snivel = "Avançado";
        }

		initTelaDesempenho();
        // Start runs once per component, so the CSV is written when this screen is first
        // activated.
        log.saveToFile();
    }

	void initTelaDesempenho(){

		// Registered in Start, which runs once, so the handler is added a single time.
		botaoSair.onClick.AddListener(sair);
        string textotemp = string.Empty;

        textotemp = textotemp + "Nível: " + snivel + "\n";
        textotemp = textotemp + "Quantidade de erros: " + Erros.ToString() + "\n";
		textotemp = textotemp + "Total de tempo: " + TempoDisponivel.ToString() + " segundos\n";
		textotemp = textotemp + "Tempo utilizado: " + TempoUtilizado.ToString() + " segundos" + "\n\n";
		textotemp = textotemp + "Item mágico: " + "Mapa" + "\n";
        textotemp = textotemp + "Bonus: " + bonus.ToString() + "\n";
        textotemp = textotemp + "Pontuação: " + log.pontuacao.ToString() + "\n";
        textotemp = textotemp + "Total: " + pontuacaoTotal.ToString() + "\n\n";
        textotemp = textotemp + "Acertou " + Acertos.ToString() + " perguntas, sua\n"+ "velocidade máxima é " + Acertos.ToString() + "." + "\n";
		textotemp = textotemp + "Economizou " + TempoNaoUtilizado.ToString() + " segundos, seu\n"+ "pulo máximo é " + TempoNaoUtilizado.ToString() + ".\n";

		infotxt.text = textotemp;
	}

	public void Update() {

		if(sairTela && gameObject.activeInHierarchy)
		{
			gameObject.SetActive(false);
			
		}
	}

	void sair ()
	{
		sairTela = true;
	}
}
