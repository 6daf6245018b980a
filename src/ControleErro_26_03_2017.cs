/*
 * Shows the wrong-answer message for the food at the index kept by Gerenciador. When its countdown
 * ends or Continua is called, it either loads the GameOver scene after the last food, or advances
 * that shared index, spawns a new copy of TelaInicio and destroys its own object. Start only looks
 * up Gerenciador, and Update reads index, item, name and processing from it again on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleErro_26_03_2017 : MonoBehaviour {
	private Gerenciador gerenciador;
	
	public GameObject TelaInicio;

	public GameObject tela;

	public int indice;

	public int item; 

	public Text descricao_alimento;

	public Text texto_resposta;

	public string nome_alimento;

	public string processamento;

	public string ciclo; 

	/// <summary>
	/// Stored as text and converted with int.Parse at each end check, so a value that is not a
	/// whole number throws a FormatException there.
	/// </summary>
	public string max_alim;

	public string taxa_pop_pouca;

	public string taxa_pop_media;

	public string taxa_pop_alta;

	public string max_cron;
	
	public float timeLeft = 10.0f;

	// Use this for initialization
	void Start () {
		
		gerenciador = Object.FindObjectOfType<Gerenciador> ();
		
	}
	
	// Update is called once per frame
	void Update () {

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

		texto_resposta.text = "Ooops!!!. O alimento " + nome_alimento + " é " + processamento + "!!!";

		timeLeft -= Time.deltaTime;

		// Mathf.Round turns any time of 0.5 or less into zero, so starting from 10 the screen
		// moves on after about 9.5 seconds.
		if (Mathf.Round(timeLeft) < 0.1f) {
			Debug.Log ("Controle: Acabou o tempo!");
			indice = gerenciador.GetIndexNumber();
			Debug.Log ("ControleErro:O valor do indice antes do incremento é:" + indice.ToString ());
			// True only for the last food: with max_alim "10", index 9 ends the game while index 3
			// is incremented to 4.
			if(indice >= int.Parse (max_alim) - 1){
				SceneManager.LoadScene("GameOver");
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
			SceneManager.LoadScene("GameOver");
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
