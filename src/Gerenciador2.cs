/*
 * Runs a two-button quiz about how processed a food is. Start reads the limits of cycle "1" from
 * the child LeCiclosCSV and draws that many random food numbers from the child LeAlimentosCSV into
 * matriz_itens_escolhidos. It then shows the start screen and sets up the question for the first
 * drawn food. GeraTextos writes the food name and two level labels into the A and B texts and
 * stores in botao_correto which button holds the right one. BotaoA and BotaoB compare against that
 * value, so GeraTextos must run before either button is pressed. Instancia and Destroi create and
 * remove the start, right and wrong screens through three stored references.
 */
using UnityEngine.UI;
using UnityEngine; 
using System;


public class Gerenciador2 : MonoBehaviour 
{

	public LeAlimentosCSV alimentos;
	public LeCiclosCSV ciclos;
	/// <summary>
	/// Row count of the cycle table, read in Start and logged.
	/// </summary>
	public int ciclos_disponiveis;
	/// <summary>
	/// Number of food rows; drawn food numbers run from 1 to this value.
	/// </summary>
	public int alimentos_disponiveis;
	public int ciclo_atual;
	public int alim_atual;
	/// <summary>
	/// Last random food number drawn by the loop in Start.
	/// </summary>
	public int sorteio;
	/// <summary>
	/// Counts answer presses: each BotaoA or BotaoB call adds one.
	/// </summary>
	public int ponteiro;
	public Text alternativaA;
	public Text alternativaB;
	public Text descricao;
	public string texto_correto;
	public string texto_errado;
	/// <summary>
	/// Set by GeraTextos to "A" or "B"; the button handlers compare against it.
	/// </summary>
	public string botao_correto;
	public string botao_errado;
	public string ciclo;
	/// <summary>
	/// Cycle values arrive as strings; Start parses max_alim with int.Parse, so a non-numeric value
	/// throws there.
	/// </summary>
	public string max_alim;
	public string taxa_pop_pouca;
	public string taxa_pop_media;
	public string taxa_pop_alta;
	public string max_cron;
	public GameObject astutor_alpha;
	public GameObject canvas_certo;
	public GameObject TelaInicio;
	public GameObject TelaCerto;
	public GameObject TelaErrado;
	/// <summary>
	/// Filled from index 1 up to max_alim while slot 0 stays 0, which is why GeraTextos is first
	/// called with slot 1.
	/// </summary>
	private int[] matriz_itens_escolhidos = new int[100]; //Matriz que guarda os itens que aparecerão no jogo baseado no nivel
	/// <summary>
	/// Here a food's np value of 1, 2 or 3 maps to index 0, 1 or 2 of these labels.
	/// </summary>
	private string[] matriz_processamento = new string[]{"minimamente ou não processado", "processado", "ultra processado"};
	/// <summary>
	/// Holds the two level numbers other than the food's own level, in ascending order.
	/// </summary>
	private int[] matriz_erradas = new int[2];
	private GameObject inicio, certo, errado; //telas instanciadas

	void Start() //Ao inicializar, deverá sortear os alimentos na matriz matriz_itens_escolhidos com base no ciclo definido anteriormente
	{
		// Both readers are looked up among this object's children, so they must be placed below it
		// in the hierarchy before Start runs.
		ciclos = GetComponentInChildren<LeCiclosCSV> (); //Chama objeto que importa dados do ciclo
		alimentos = GetComponentInChildren<LeAlimentosCSV> (); //Chama objeto que importa dados dos alimentos
		ciclos_disponiveis = ciclos.NumRows ();
		Debug.Log ("Gerenciador:ciclos_disponiveis:"+(ciclos_disponiveis));
		alimentos_disponiveis = alimentos.NumRows ();
		Debug.Log ("Gerenciador:alimentos_disponiveis:"+(alimentos_disponiveis));
		// Every round limit below comes from the row of cycle "1", which is looked up again for
		// each value.
		max_alim = ciclos.Find_ciclo ("1").max_alim;
		taxa_pop_pouca = ciclos.Find_ciclo ("1").taxa_in;
		taxa_pop_media = ciclos.Find_ciclo ("1").taxa_pro;
		taxa_pop_alta = ciclos.Find_ciclo ("1").taxa_ultra;
		max_cron = ciclos.Find_ciclo ("1").max_cron;
		Debug.Log ("Gerenciador:Variáveis para o ciclo 1:");
		Debug.Log ("Gerenciador:max_alim:" + (max_alim));
		Debug.Log ("Gerenciador:taxa_pop_pouca:" + (taxa_pop_pouca));
		Debug.Log ("Gerenciador:taxa_pop_media:" + (taxa_pop_media));
		Debug.Log ("Gerenciador:taxa_pop_alta:" + (taxa_pop_alta));
		Debug.Log ("Gerenciador:max_cron:" + (max_cron));

		ciclo_atual = 1;
		alim_atual = 1;
		// Example: max_alim "3" draws three numbers into slots 1, 2 and 3.
		while (alim_atual <= int.Parse (max_alim)) 
		{

			// Unity's integer Range excludes its upper bound, so this yields 1 through
			// alimentos_disponiveis; the same food can be drawn more than once.
			sorteio = UnityEngine.Random.Range (1, alimentos_disponiveis + 1);
			matriz_itens_escolhidos [alim_atual] = sorteio;
			Debug.Log ("O índice na matriz escolhido é:" +(alim_atual));
			Debug.Log ("O item do alimento escolhido é:"+(matriz_itens_escolhidos.GetValue(alim_atual)));
			Debug.Log ("O alimento escolhido é:" + alimentos.Find_item (matriz_itens_escolhidos.GetValue(alim_atual).ToString()).nome);
			alim_atual++;

		}

		// The start screen is instantiated before the first question texts are filled.
		Instancia ("inicio");
		GeraTextos (matriz_itens_escolhidos [1]);


	}


	void Update()
	{

	}

	/// <summary>
	/// Fills the three UI texts for one food number and records which button is right. Example: np
	/// "2" gives texto_correto "processado" and matriz_erradas {1, 3}. One coin flip puts the right
	/// answer on A or B, and a second flip picks "minimamente ou não processado" or "ultra
	/// processado" for the other button.
	/// </summary>
	public void GeraTextos(int item) 
	{
		matriz_erradas.SetValue (0, 0);
		matriz_erradas.SetValue (0, 1);
		descricao.text = alimentos.Find_item (item.ToString()).nome;
		Debug.Log ("Gerenciador.GeraTextos:O alimento é:" + alimentos.Find_item (item.ToString()).nome);
		int np_correto = int.Parse (alimentos.Find_item (item.ToString()).np); 
		Debug.Log ("Gerenciador.GeraTextos:Nível de processamento do alimento é:" + (np_correto));
		// An np outside 1..3 puts this index outside the array, and the lookup throws.
		texto_correto = ((matriz_processamento [np_correto - 1])).ToString ();
		int i;

		// Range(1, 3) returns 1 or 2, an even choice between A and B.
		i = UnityEngine.Random.Range (1, 3);
		Debug.Log ("Gerenciador.GeraTextos:O botão para a alternativa correta é:" + (i));
		if (i == 1) {
			botao_correto = "A";
			botao_errado = "B";
			alternativaA.text = texto_correto; 
			Debug.Log("Gerenciador.GeraTextos:Alternativa correta é A e o texto correto é:"+alternativaA.text);

			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (0, 1);
			int index = 0;
			// Collects the two levels other than np_correto; for np 1 this gives {2, 3}.
			for (int item_name = 1; item_name <= 3; item_name++) 
			{ 
				if (item_name != np_correto) 
				{
					matriz_erradas.SetValue (item_name, index);
					index++;
				}
			}
			Debug.Log ("Gerenciador.GeraTextos:Os itens na matriz de erradas são:" + (matriz_erradas [0]) + " " + (matriz_erradas [1]));
			// A second, independent flip decides which of the two wrong levels is shown.
			i = UnityEngine.Random.Range (1, 3);
			if (i == 1) {
				texto_errado = matriz_processamento [matriz_erradas [0] - 1];
				alternativaB.text = texto_errado;
				Debug.Log ("Gerenciador.GeraTextos: A alternativa errada é B, primeiro item, e o texto errado é:" + alternativaB.text);
			} 
			else 
			{
				texto_errado = matriz_processamento [matriz_erradas [1] - 1];
				alternativaB.text = texto_errado;
				Debug.Log ("Gerenciador.GeraTextos:A alternativa errada é B, segundo item, e o texto errado é:" + alternativaB.text);
			}

		} 
		else 
		{
			botao_correto = "B";
			botao_errado = "A";
			alternativaB.text = texto_correto;
			Debug.Log("Gerenciador.GeraTextos:Alternativa correta é B e o texto correto é:"+alternativaB.text);

			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (0, 1);
			int index = 0;
			for (int item_name = 1; item_name <= 3; item_name++) 
			{ 
				if (item_name != np_correto) 
				{
					matriz_erradas.SetValue (item_name, index);
					index++;
				}
			}
			Debug.Log("Gerenciador.GeraTextos:Os itens na matriz de erradas são:"+(matriz_erradas[0])+" "+(matriz_erradas[1]));

			i = UnityEngine.Random.Range(1,3);
			if(i==1)
			{
				texto_errado = matriz_processamento[matriz_erradas[0]-1];
				alternativaA.text = texto_errado;
				Debug.Log("Gerenciador.GeraTextos: A alternativa errada é A, primeiro item, e o texto errado é:"+alternativaA.text);
			}
			else
			{				
				texto_errado = matriz_processamento[matriz_erradas[1]-1];
				alternativaA.text = texto_errado;
				Debug.Log("Gerenciador.GeraTextos:A alternativa errada é A, segundo item,  e o texto errado é:"+alternativaA.text);
			}

			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (0, 1);
			return;
		}


	}



	public void BotaoA()
	{
		Debug.Log ("Gerenciador.BotaoA: Botão escolhido foi A");
		// The counter is incremented before the answer is judged, so it includes the current
		// press.
		ponteiro = ponteiro + 1;
		Debug.Log ("Gerenciador.BotaoA: Ponteiro vale:" + ponteiro);
		// Compares with the button stored by the latest GeraTextos call.
		if (botao_correto == "A") {
			Debug.Log ("Gerenciador.BotaoA: Botão escolhido foi A e botão correto é A");
			Instancia ("certo");
		} 
		else 
		{
			Debug.Log ("Gerenciador.BotaoA: Botão escolhido foi A e botão correto é B");
			Instancia ("errado");
		}

	}

	public void BotaoB()
	{
		Debug.Log ("Gerenciador.BotaoB: Botão escolhido foi B");
		ponteiro = ponteiro + 1;
		Debug.Log ("Gerenciador.BotaoA: Ponteiro vale:" + ponteiro);
		if (botao_correto == "B") 
		{
			Debug.Log ("Gerenciador.BotaoB: Botão escolhido foi B e botão correto é B");
			Instancia ("certo");
		} 
		else 
		{
			Debug.Log ("Gerenciador.BotaoB: Botão escolhido foi B e botão correto é A");
			Instancia ("errado");
		}


	}

	public void DeletaItens()
	{
		// Objects are found by their names in the scene on each call, so renaming them in the
		// scene stops this method from removing them.
		Destroy (GameObject.Find("Botão Alternativa A"));
		Destroy (GameObject.Find("Botão Alternativa B"));
		Destroy (GameObject.Find("Texto Resposta Alternativa A"));
		Destroy (GameObject.Find("Texto Resposta Alternativa B"));
		Destroy (GameObject.Find("Fundo da Alternativa A"));
		Destroy (GameObject.Find("Fundo da Alternativa B"));
		Destroy (GameObject.Find("astutor_alpha"));
	}

	public void AdicionaCerto()
	{
		// Both copies spawn at this object's position and rotation.
		Instantiate (astutor_alpha, transform.position, transform.rotation);
		Instantiate (canvas_certo, transform.position, transform.rotation);

	}

	public void AdicionaErrado()
	{
		Instantiate (astutor_alpha, transform.position, transform.rotation);

	}

	/// <summary>
	/// Only the keys "inicio", "certo" and "errado" do anything; any other string is ignored. A
	/// repeat call with the same key replaces the stored reference, so Destroi then removes only
	/// the newest copy.
	/// </summary>
	public void Instancia(string tela)
	{
		if (tela == "inicio") 
		{
			inicio = Instantiate (TelaInicio);
		}

		if (tela == "certo") 
		{
			certo = Instantiate (TelaCerto);
		}

		if (tela == "errado") 
		{
			errado = Instantiate (TelaErrado);
		}
	}

	/// <summary>
	/// Removes the instance stored by the matching Instancia call; keys are matched exactly as in
	/// Instancia.
	/// </summary>
	public void Destroi(string tela)
	{
		if (tela == "inicio") 
		{
			Destroy (inicio);
		}

		if (tela == "certo") 
		{
			Destroy (certo);
		}

		if (tela == "errado") 
		{
			Destroy (errado);
		}
	}

}
