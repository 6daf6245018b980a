/*
 * Runs a timed answer screen for the current food. Each frame it rereads the index and item from
 * Gerenciador and fills in the name and answer text. When time runs out, or when Continua is
 * called, it either loads the GameOver scene on the last food or increments the index,
 * instantiates TelaInicio and destroys itself. Gerenciador must be present in the scene when Start
 * runs.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class ControleAcerto_26_03_2017: MonoBehaviour {

	public Gerenciador gerenciador;

	public GameObject TelaInicio;
	public GameObject tela;

	public int indice;
	public int item;


	public UnityEngine.UI.Text descricao_alimento;
	public UnityEngine.UI.Text texto_resposta;
	public string nome_alimento;
	public string processamento;

	public string ciclo;
	public string max_alim;
	public string taxa_pop_pouca;
	public string taxa_pop_media;
	public string taxa_pop_alta;
	public string max_cron;



	public float timeLeft = 10f;

	// Use this for initialization
	void Start () {


		gerenciador = FindObjectOfType<Gerenciador>();
	}
	
	// Update is called once per frame
	void Update () {



		indice = gerenciador.GetIndexNumber();
		Debug.Log ("ControleErro:Pegou o índice " + indice.ToString ());

		max_alim =  gerenciador.max_alim;
		item = gerenciador.GetItemNumberByIndex (indice);
		Debug.Log ("ControleErro:Pegou o ítem: "+ item.ToString());
		descricao_alimento.text = gerenciador.GetNomeByItem (item);
		Debug.Log ("ControleErro:Pegou o nome: " + descricao_alimento.text);

		processamento = gerenciador.GetProcessamento (item);
		nome_alimento = gerenciador.GetNomeByItem(item);
		Debug.Log ("ControleErro:O indice do alimento é " + indice.ToString() + ", o nome é " + nome_alimento + " e o processamento do alimento é " + processamento);
		texto_resposta.text = "Parabéns!!!. O alimento " + nome_alimento + " é " + processamento + "!!!";



		timeLeft -= Time.deltaTime;

		// Fires once timeLeft is at or below 0.5, since Round sends 0.5 to 0.
		if (Mathf.Round (timeLeft) < 0.1f) {

			Debug.Log ("Controle: Acabou o tempo!");

			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro:O valor do indice antes do incremento é:" + indice.ToString());
			// With max_alim "10", index 9 is the last food and ends the game.
			if (indice >=  int.Parse(max_alim) - 1) {

				SceneManager.LoadScene ("GameOver");

			} else {


				gerenciador.IncrementaIndexNumber();
				indice = gerenciador.GetIndexNumber();
				Debug.Log ("ControleErro:O valor do indice depois do incremento é:" + indice.ToString());


                // The next screen is instantiated before this one is destroyed; Destroy itself is
                // deferred to the end of the frame.
                tela = TelaInicio;

                CriaTela(tela);

                Destroy(gameObject);

            }

		}
	}

	public GameObject CriaTela(GameObject nome){


		tela = Instantiate (nome);

		return tela;

	}

	public bool DestroiTela(GameObject  nome){


		Destroy (nome);

		return true;
	}

	// usado no botão de mudança da tela de abertura para a tela do alimento
	public void Continua(){

		// Relies on indice and max_alim as last read in Update.
		if (indice >= int.Parse(max_alim) - 1)

        {

			SceneManager.LoadScene ("GameOver");

		} else {

			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro.Continua:O valor do indice antes do incremento é:" + indice.ToString());
			gerenciador.IncrementaIndexNumber();
			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro.Continua:O valor do indice depois do incremento é:" + indice.ToString());

			tela = TelaInicio;

			CriaTela(tela);

            Destroy(gameObject);

		}

	}



}
