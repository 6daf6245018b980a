using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleErro : MonoBehaviour {
	private Gerenciador gerenciador;
	
	public GameObject TelaInicio;

	public GameObject TelaChave;

	public GameObject TelaFalhouMg1;

	public GameObject TelaFeedMg1;

	public GameObject telaInventario;

	public gameData dados;

	public Score score;

	public GameObject tela;

	public int ciclo_atual;

	public int indice;

	public int item; 

	public int contador_alimentos;

	public float erros;

	public Slider slider;

	public Text descricao_alimento;

	public Text texto_resposta;

	public Text pontos;

	public Text numero_alimentos;

	public Text perde_ponto;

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

	public bool verifica_omissao;

	public int tira_ponto = 5;

	public int tira_ponto_omissao = 3;

	public void Awake () {

		//pega o objeto com os dados do jogo
		dados = GameObject.Find("GameData").GetComponent<gameData>();
	}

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
		Debug.Log ("ControleErro:O score vale: " + pontos.text);

		//faz com que o número de erros possa ser visualizados na tela
		score.IncErros();
		erros = score.erros;
		Debug.Log ("ControleErro:O número de erros vale: " + erros.ToString ());

		//faz com o slider seja ajustado e seja visualizado
		slider.value = score.GetChaveSlider ();
		Debug.Log ("ControleErro:O slider vale: " + slider.value.ToString ());

		//faz uma instância do índice para fazer um for sobre ele.
		indice = gerenciador.GetIndexNumber ();
		Debug.Log ("ControleErro:Pegou o índice: " + indice.ToString ());
		//faz uma instância do máximo de alimentos permitidos.
		max_alim = gerenciador.max_alim;
		Debug.Log ("ControleErro:Pegou o max_alim: " + max_alim);
		item = gerenciador.GetItemNumberByIndex (indice);
		Debug.Log ("ControleAcerto:Pegou o ítem: " + item.ToString ());

		//faz uma instância do contador de alimentos.
		contador_alimentos = int.Parse (max_alim) - indice;
		numero_alimentos.text = contador_alimentos.ToString ();
		//desconta os pontos conforme o tipo de erro.
		if (score.isOmissao == true) {
			perde_ponto.text = "-3";
			score.TiraPonto (tira_ponto_omissao);
		} else {
			perde_ponto.text = "-5";
			score.TiraPonto (tira_ponto);
		}
		pontos.text = score.GetPonto ().ToString ();
		Debug.Log ("ControleErro:O score decrementado vale: " + pontos.text);

		//instâncias das variáveis que receberão os valores das imagens.
		string_alimento = item.ToString ();
		sprite_alimento = Resources.Load<Sprite> (string_alimento);
		alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;
			
	}
		
	// Update is called once per frame
	void Update () 
	{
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

		//o texto que aparece no painel central, explicando o porquê o alimento não pertence a classe estabelecida
		texto_resposta.text = "Ooops!!!. O alimento " + nome_alimento + " é " + processamento + "!!!";
		PegaEspaco ();

		//Cria a cronometragem, para cada alimento. Se o tempo
		//finalizar a tela busca o próximo alimento
		timeLeft -= Time.deltaTime;
		if (Mathf.Round(timeLeft) < 0.1f) {
			Debug.Log ("ControleErro: Acabou o tempo!");
			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro:O valor do indice antes do incremento é:" + indice.ToString ());
			if(indice >= int.Parse (max_alim) - 1){

				TelaInventario inventario = telaInventario.GetComponent<TelaInventario>();

				if(score.isChave){
					Debug.Log("ControleErro:Conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString() + " de eficiência.");
				 	inventario.passouFase = true;
				}else{
					Debug.Log("ControleErro:Não conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString() + " de eficiência.");
					inventario.passouFase = false;
				}
				
				inventario.timeLeft = 10.0f;
				
				dados.setGeral(dados.geral.id, dados.geral.nome, score.GetPonto(), 1, score.ciclo_atual, score.GetTempoNaoUtilizado(), score.GetVelocidade());
				dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());
				
				CarregaTela(telaInventario);
			
			}else{
				gerenciador.IncrementaIndexNumber();
				indice = gerenciador.GetIndexNumber();
				Debug.Log ("ControleErro:O valor do indice depois do incremento é:" + indice.ToString ());
				CarregaTela(TelaInicio);
			}

		}

	}

	public GameObject CarregaTela (GameObject nome){
		Destroy (this.gameObject);
		tela = Instantiate (nome) as GameObject;
		return tela;
	}

	public GameObject CriaTela(GameObject nome){
		tela = Instantiate (nome) as GameObject;
		return tela;	
	}

	public bool	DestroiTela(GameObject nome)
	{
		Destroy (nome);
		return true;
	}

	//utilizado quando o jogador erra a resposta e ganha uma penalidade na pontuação.	
	public void Continua(){
		if(indice >= int.Parse (max_alim) - 1){
			//encerra o tempo: no próximo quadro o Update salva os dados e mostra o inventário
			timeLeft = 0f;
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

	//Volta para a tela inicial do jogo de mudança de estado...
	//Caso o ultimo alimento seja apertado com o space...vai para a próxima tela...Passa ou não...
	public void PegaEspaco(){
		if (Input.GetKey (KeyCode.Space)) {
			Debug.Log ("ControleErro.PegaEspaco: apertou espaco");
			if (indice >= int.Parse (max_alim) - 1) {

				TelaInventario inventario = telaInventario.GetComponent<TelaInventario>();
				
				if(score.isChave){
					Debug.Log("ControleErro:Conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString() + " de eficiência.");
				 	inventario.passouFase = true;
				}else{
					Debug.Log("ControleErro:Não conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString() + " de eficiência.");
					inventario.passouFase = false;
				}

				dados.setGeral(dados.geral.id, dados.geral.nome, score.GetPonto(), 1, score.ciclo_atual, score.GetTempoNaoUtilizado(), score.GetVelocidade());
				dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());
				
				inventario.timeLeft = 10.0f;
				CarregaTela(telaInventario);
			
			}else{
				indice = gerenciador.GetIndexNumber();
				Debug.Log ("ControleErro.PegaEspaco:O valor do indice antes do incremento é:" + indice.ToString ());
				gerenciador.IncrementaIndexNumber();
				indice = gerenciador.GetIndexNumber();
				Debug.Log ("ControleErro.PegaEspaco:O valor do indice depois do incremento é:" + indice.ToString ());
				CarregaTela (TelaInicio);
			}
		}
	}
}
