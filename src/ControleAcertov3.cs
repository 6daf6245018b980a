using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleAcertov3 : MonoBehaviour {
	public Gerenciador gerenciador;

	public GameObject TelaInicio;
	
	public Score score;

	public GameObject tela;

	public int indice;

	public int item; 

	public int ciclo_atual;

	public int contador_alimentos;

	public Text descricao_alimento;

	public Text texto_resposta;

	public Text pontos;

	public Text numero_alimentos;

	public string nome_alimento;

	public string processamento;

	public string ciclo; 

	public string max_alim;

	public string taxa_pop_pouca;

	public string taxa_pop_media;

	public string taxa_pop_alta;

	public string max_cron;

	public float timeLeft = 10.0f;

	public Sprite sprite_alimento;

	public GameObject alimento;

	public string string_alimento;

	// Use this for initialization
	void Start () {
		//busca os gerenciadores da cena
		gerenciador = Object.FindObjectOfType<Gerenciador> ();
		score = Object.FindObjectOfType<Score> ();

		//pega os dados salvos no minigame de melhoria perceptiva.
		ciclo = gerenciador.ciclo; 
		taxa_pop_pouca = gerenciador.taxa_in;
		taxa_pop_media = gerenciador.taxa_pro;
		taxa_pop_alta = gerenciador.taxa_ultra;
		max_alim = gerenciador.max_alim;
		max_cron = gerenciador.max_cron;
		ciclo_atual = gerenciador.ciclo_atual;

		//faz com que os pontos possam ser visualizados na tela
		pontos.text = score.GetPonto ().ToString ();
		Debug.Log ("ControleAcerto:O score vale: " + pontos.text);

		//faz uma instância do índice para fazer um for sobre ele.
		indice = gerenciador.GetIndexNumber ();
		Debug.Log ("ControleAcerto:Pegou o índice: " + indice.ToString ());
		//faz uma instância do máximo de alimentos permitidos.
		max_alim = gerenciador.max_alim;
		Debug.Log ("ControleAcerto:Pegou o max_alim: " + max_alim);
		item = gerenciador.GetItemNumberByIndex (indice);
		Debug.Log ("ControleAcerto:Pegou o ítem: " + item.ToString ());

		//conta a quantidade de alimentos restantes
		contador_alimentos = int.Parse (max_alim) - indice;
		numero_alimentos.text = contador_alimentos.ToString ();

		//apresenta telas de acordo com a situação.
		if (indice >= int.Parse (max_alim)) {
			//termina o jogo, voltando ao menu
			SceneManager.LoadScene ("menu");
		}

		//adiciona ponto para o jogador, caso tenho acertado.
		score.SomaPonto (7);
		pontos.text = score.GetPonto ().ToString ();
		Debug.Log ("ControleErro:O score decrementado vale: " + pontos.text);

		string_alimento = item.ToString ();
		sprite_alimento = Resources.Load<Sprite> (string_alimento);
		alimento.AddComponent<SpriteRenderer>();
		alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;

	
	}
	
	// Update is called once per frame
	void Update () {
		//passa ou pega os dados que foram recebidos do jogo anterior
		indice = gerenciador.GetIndexNumber ();
		Debug.Log ("ControleErro:Pegou o índice " + indice.ToString ());
		max_alim = gerenciador.max_alim;
		item = gerenciador.GetItemNumberByIndex (indice);
		Debug.Log ("ControleErro:Pegou o ítem: " + item.ToString ());

		descricao_alimento.text = gerenciador.GetNomeByItem (item);
		Debug.Log ("ControleErro:Pegou o nome: " + descricao_alimento.text);

		processamento = gerenciador.GetProcessamento (item);
		nome_alimento = gerenciador.GetNomeByItem (item);
		Debug.Log ("ControleErro:O indice do alimento é " + indice.ToString () + ", o nome é " + nome_alimento
			+ " e o processamento do alimento é " + processamento);

		texto_resposta.text = "Parabéns!!!. O alimento " + nome_alimento + " é " + processamento + "!!!";

		timeLeft -= Time.deltaTime;
		if (Mathf.Round(timeLeft) < 0.1f) {
			Debug.Log ("Controle: Acabou o tempo!");
			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro:O valor do indice antes do incremento é:" + indice.ToString ());
			if(indice >= int.Parse (max_alim) - 1){
				SceneManager.LoadScene ("menu");
			}else{
				gerenciador.IncrementaIndexNumber();
				indice = gerenciador.GetIndexNumber();
				Debug.Log ("ControleErro:O valor do indice depois do incremento é:" + indice.ToString ());
				tela = TelaInicio;
				CriaTela(tela);
				Destroy(this.gameObject);
			}

		}

	}

	public GameObject CriaTela(GameObject nome){
		tela = Instantiate (nome) as GameObject;
		return tela;	
	}

	public bool	DestroiTela(GameObject nome){
		Destroy (nome);
		return true;
	}

	public void Continua(){
		if(indice >= int.Parse (max_alim) - 1){
			SceneManager.LoadScene ("menu");
		}else{
			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro.Continua:O valor do indice antes do incremento é:" + indice.ToString ());
			gerenciador.IncrementaIndexNumber();
			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro.Continua:O valor do indice depois do incremento é:" + indice.ToString ());
			tela = TelaInicio;
			CriaTela (tela);
			Destroy (this.gameObject);
		}
	}
}
