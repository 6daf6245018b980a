/*
 * Shows the results of the food minigame and turns them into starting bonuses for the next stage.
 * In Start it copies the cycle settings from a Gerenciador and the player's results from a Score
 * into the labels. It adds a bonus when every food was answered correctly, sets the speed from the
 * number of correct answers, and sets the jump from the unused time. Each frame it then checks the
 * space key and leaves for "plat1" or "menu" depending on score.isChave. Start looks up Score and
 * Gerenciador with FindObjectOfType, so both must already be in the scene; if either is missing,
 * its first member access throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class IntroPlat1 : MonoBehaviour {
	
	public GameObject tela;
	public float timeLeft; //tempo para pegar espaco

	//Inventário do jogador
	public string max_alim;
	/// <summary>
	/// Filled from gerenciador in Start and kept as the same strings, with no parsing here.
	/// </summary>
	public string taxa_pop_pouca;
	public string taxa_pop_media;
	public string taxa_pop_alta;
	public string max_cron;
	public int ciclo_atual;

	//Score
	private Score score;

	//Gerenciador
	private Gerenciador gerenciador;

	public Text nivel;
	public Text total_alimentos;
	public Text total_acertos;
	public Text total_erros;
	public Text total_tempo;
	public Text tempo_utilizado;
	public Text inventario;
	public Text pontos;
	public Text bonus;
	public Text total_pontos;
	public Text velocidade_inicial;
	public Text pulo_inicial;
	

	/// <summary>
	/// Start runs the steps in order: it fills the labels, applies the bonus, then sets speed and
	/// jump, so the jump and speed Score holds afterwards come from this screen.
	/// </summary>
	void Start () {
		isSpaceKey = false;
		timeLeft = 10.0f;
		score = FindObjectOfType<Score> ();
		gerenciador = FindObjectOfType<Gerenciador> ();

		//atributos gerenciador
		taxa_pop_pouca = gerenciador.taxa_in;
		taxa_pop_media = gerenciador.taxa_pro;
		taxa_pop_alta = gerenciador.taxa_ultra;
		max_alim = gerenciador.max_alim;
		max_cron = gerenciador.max_cron;
		ciclo_atual = gerenciador.ciclo_atual;
		Debug.Log ("FeedBackMg1: O ciclo_atual vale: " + ciclo_atual);

		//Atributos score
		nivel.text = "Nível: " + score.GetNivel ();
		Debug.Log ("FeedBackMg1: O nível vale: " + nivel.text);
		total_erros.text = "Total de Erros: " + score.erros;
		Debug.Log ("FeedBackMg1: O total de erros vale: " + total_erros.text);
		total_tempo.text = "Total de Tempo: " + score.tempo_total_maximo + " s.";
		Debug.Log ("FeedBackMg1: O total dos tempos vale: " + total_tempo.text);
		tempo_utilizado.text = "Tempo Utilizado: " + Mathf.CeilToInt(score.GetTempoUtilizado()) + " s.";
		Debug.Log ("FeedBackMg1: O total de erros vale: " + tempo_utilizado.text);
		//mostra o inventario do jogador.
		inventario.text = "Inventario: " + score.GetInventario();
		Debug.Log ("FeedBackMg1: O Inventario vale: " + inventario.text);
		// Pontos is read before AddBonus and Total Pontos after it, so any difference between the
		// two labels comes only from whatever AddBonus changes in Score.
		pontos.text = "Pontos: " + score.GetPonto ();
		Debug.Log ("FeedBackMg1: Pontos vale: " + pontos.text);
		// se o jogador acertou todas as perguntas e ganhou um bônus.
		if(score.acertos == score.max_alimentos)
		{
			//Adiciona o bonus ao jogador.
			score.AddBonus();
			bonus.text = "Bonus: " + score.bonus;

		}
		else
		{
			bonus.text = "Bonus: " + "0";	
		}
		
		Debug.Log ("FeedBackMg1: Bonus vale: " + bonus.text);
				
		total_pontos.text = "Total Pontos: " + score.GetPonto ();
		Debug.Log ("FeedBackMg1: O total de Pontos vale: " + total_pontos.text);
		//Calcula a velocidade incial com qual o jogador comeca a missão.
		score.SetVelocidade (score.acertos);	
		velocidade_inicial.text = "Acertou " + score.acertos + " perguntas, sua velocidade máxima é " + score.GetVelocidade() + ".";
		Debug.Log ("FeedBackMg1: O total de erros vale: " + velocidade_inicial.text);

		//Calcula o pulo máximo com base no tempo economizado.
		score.GetTempoNaoUtilizado ();
		// The unused time is rounded up before use, so 3.2 seconds becomes 4, and that whole
		// number is both passed to SetPulo and shown to the player.
		score.SetPulo(Mathf.CeilToInt(score.GetTempoNaoUtilizado ()));
		pulo_inicial.text = "Economizou " + Mathf.CeilToInt(score.GetTempoNaoUtilizado ()) + " segundos, seu pulo máximo é " + score.GetPulo() + ".";
		Debug.Log ("FeedBackMg1: O total de erros vale: " + pulo_inicial.text);
		

	}

	public bool isSpaceKey;

	public gameData dados;

	// Update is called once per frame
	public void Update () {
		// Checked every frame, and Input.GetKey stays true for as long as the key is held down.
		PegaEspaco ();
	}

	//Destroi este objeto e instancia a tela dada como argumento
	public GameObject CarregaTela(GameObject nome) {

		// Unity delays Destroy until the end of the frame, so Instantiate still runs and the new
		// screen is stored in tela and returned.
		Destroy (gameObject);
		tela = Instantiate (nome) as GameObject;
		return tela;
	}


	//Carrega a Cena dada como argumento usando a Framework Unity
	public void CarregaCena(string cena)
	{
		SceneManager.LoadScene(cena);
	} 
		
	//Verifica se a tecla espaco foi pressionada.
	public void PegaEspaco(){
		

		if (Input.GetKey(KeyCode.Space))
		{

			isSpaceKey = true;
			Debug.Log("FeedbackMg1.PegaEspaco: apertou espaco");

			//Conseguiu o item
			if (score.isChave) {
				Debug.Log ("FeedbackMg1:Conseguiu o item mágico deste minigame com: " + score.chave_slider + " de eficiência."); 
				// The object is destroyed before the scene change, so this screen does not carry
				// over into the loaded scene.
				Destroy (gameObject);
				CarregaCena ("plat1");
			
			//Não conseguiu o item mágico, tente novamente!
			} else {
				Debug.Log ("FeedbackMg1:Não conseguiu o item mágico deste minigame com: " + score.chave_slider + " de eficiência.");
				Destroy (gameObject);
				CarregaCena ("menu");
			}


		}


	}



}
