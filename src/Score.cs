/*
 * Holds a player's score and answer statistics for a level run by a Gerenciador found in the
 * scene. Start reads the per-food time limit, the food count and the cycle from that manager,
 * sizes the per-answer arrays to the food count, and maps the cycle to a level name. IncAcertos
 * and IncErros count answers and record each one at the manager's current index. The key is
 * granted once the hit ratio exceeds acertos_treshold.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	private Gerenciador gerenciador;
	/// <summary>
	/// Static, so the reset in Start and every SomaPonto, TiraPonto and SetPonto call act on one
	/// total shared by all instances.
	/// </summary>
	public static int ponto;
	public int valor_ponto;
	public int bonus;
	public bool isChave;
	public float max_alimentos;
	public float chave_slider;
	public float chave_treshold;
	public bool isOmissao;
	public string[] matriz_inventario = new string[5] { "Chave", "Mapa", "Po", "Cajado", "Pocao" };
	public string[] matriz_nivel = new string[3] { "basico", "intermediario", "avancado" };
	public float acertos;
	public float erros;
	public float acertos_treshold; //70% de acertos
	public float tempo_total_treshold;
	public float cron_treshold;
	public float tempo_total; //tempo total atual utilizado
	public float tempo_total_maximo; //tempo maximo que pode ser utilizado
	public int max_cron; //tempo maximo para cada alimento 
	
	public float[] matriz_tempo_utilizado;
	public bool[] matriz_respostas;
	public int ciclo_atual; //1, 2 e 3
	public string nivel;
	public float hidro;
	public float imc;
	public float pa;
	public float gli;
	public float sal;
	public float acucar;
	public float sedentario;
	public float sono;
	public float velocidade;
	public float pulo;

	void Awake()
	{
	}

	void Start()
	{
		gerenciador = FindObjectOfType<Gerenciador>();
		ponto = 0;
		acertos_treshold = 0.7f;
		tempo_total_treshold = 0.3f;
		chave_slider = 0.0f;
		acertos = 0;
		erros = 0;
		bonus = 100;
		isOmissao = false;

		//Determina o tempo máximo a utilizar ao alimento
		max_cron = int.Parse(gerenciador.max_cron);
		Debug.Log("Score.Start:max_cron vale: " + max_cron);
		//Determina o tempo total, ou seja, tempo máximo X a quantidade de alimentos
		max_alimentos = float.Parse(gerenciador.max_alim);
		Debug.Log("Score.Start:max_alimentos vale: " + max_alimentos);
		// For example, 10 foods at 20 seconds each give 200 seconds in total.
		tempo_total_maximo = max_alimentos * max_cron;
		Debug.Log("Score.Start:tempo_total vale: " + tempo_total_maximo);
		// Both arrays have one slot per food and are indexed by the manager's GetIndexNumber.
		matriz_tempo_utilizado = new float[int.Parse(gerenciador.max_alim)];
		matriz_respostas = new bool[int.Parse(gerenciador.max_alim)];
		Debug.Log("Score.Start:cmprimento da matriz_tempo_utilizado vale: " + matriz_tempo_utilizado.Length);
		//Inicializa a PA como 50%
		pa = 0.5f;
		//Inicializa o IMC como 50%, valores comuns (Magreza não)
		imc = 0.5f;
		isChave = false;
		ciclo_atual = gerenciador.ciclo_atual;
		// Called after ciclo_atual is copied, since it indexes by ciclo_atual - 1: cycles 1, 2 and
		// 3 give basico, intermediario and avancado.
		nivel = GetNivel();
	}

	public int SomaPonto(int valor)
	{
		ponto += valor;
		return (ponto);
	}

	/// <summary>
	/// Also clears isOmissao. Nothing here keeps the total from going below zero.
	/// </summary>
	public int TiraPonto(int valor)
	{
		ponto -= valor;
		isOmissao = false;
		return (ponto);
	}

	public string GetNivel()
	{
		return (matriz_nivel[ciclo_atual - 1]);
	}

	public bool Reset()
	{
		ponto = 0;
		return (true);
	}

	public bool SetPonto(int valor_ponto)
	{
		ponto = valor_ponto;
		return (true);
	}

	public int GetPonto()
	{
		return (ponto);
	}

	public void IncBag()
	{
	}

	public float GetChaveSlider()
	{
		// Stores the hit ratio as well as returning it. For example, 8 hits out of 10 foods gives
		// 0.8.
		return (chave_slider = acertos / max_alimentos);
	}

	public void IncAcertos()
	{
		acertos++;
		//Se o slider estiver acima de 70% de acerto obtem a chave
		if (GetChaveSlider() > acertos_treshold)
		{
			isChave = true;
			matriz_inventario.SetValue("Chave", 0);
		}
		// The answer goes to the manager's current index, which must be below the food count the
		// array was sized with.
		matriz_respostas.SetValue(true, gerenciador.GetIndexNumber());
	}

	public void IncErros()
	{
		erros++;
		matriz_respostas.SetValue(false, gerenciador.GetIndexNumber());
	}



	public float GetPa()
	{
		return (pa);
	}

	public float GetImc()
	{
		return (imc);
	}


	public float GetTempoUtilizado()
	{
		float soma = 0;
		// The bound max_alimentos - 1 covers every slot of an array sized to the food count.
		for (int i = 0; i <= (max_alimentos - 1); i++)
		{
			soma += matriz_tempo_utilizado[i];
		}
		return (soma);
	}

	public float GetTempoNaoUtilizado()
	{
		float soma = 0;
		// For example, 200 seconds available minus 142 used gives 58 unused.
		soma = tempo_total_maximo - GetTempoUtilizado();
		return (soma);
	}

	public string GetInventario()
	{
		// The initial single space is always replaced, either by the key name or by an empty
		// string.
		string inventario = " ";

		if (isChave)
		{
			inventario = "Chave";
		}
		else
		{
			inventario = string.Empty;
		}

		return (inventario);
	}

	public int GetBonus()
	{
		return (bonus);
	}

	public float GetVelocidade()
	{
		return (velocidade);
	}
	public void SetVelocidade(float valor_velocidade)
	{
		velocidade = valor_velocidade;
	}

	public float GetPulo()
	{
		return (pulo);
	}

	public void SetPulo(float valor_pulo)
	{
		pulo = valor_pulo;
	}

	public bool VerificaChave()
	{
		// Weighs the hit count by acertos_treshold and the total time by cron_treshold, then
		// compares chave_slider, as last set by GetChaveSlider, against that threshold. isChave is
		// overwritten either way.
		chave_treshold = (acertos_treshold * acertos) + (cron_treshold * (tempo_total));
		if (chave_slider >= chave_treshold)
			isChave = true;
		else
			isChave = false;
		return (isChave);
	}

	public void AddBonus()
	{
		// Adds bonus, which Start sets to 100.
		ponto += bonus;
	}
}
