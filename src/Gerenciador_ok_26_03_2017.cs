/*
 * Draws a list of foods for a processing-level quiz and tracks which one is current through
 * indice_do_item. Start reads cycle "1" from the child LeCiclosCSV, has Gera_Alimentos fill
 * positions 0 to max_alim - 1 with random food numbers, and stores the first answer set from
 * GeraTextos in resultado. On every frame, Update checks the index against max_alim and loads
 * "GameOver" when it is reached. It then copies the current food number, name and level label into
 * public fields. IncrementaIndexNumber is the only method that advances the index, and nothing in
 * this class calls it.
 */
using UnityEngine.UI;
using UnityEngine; 
using UnityEngine.SceneManagement;
using System;


public class Gerenciador_ok_26_03_2017 : MonoBehaviour 
//Este gerenciador está preparado para receber um alimento de cada vez e julgar se a resposta está correta ou não
{
	public GameObject tela;
	public LeAlimentosCSV alimentos;
	public LeCiclosCSV ciclos;
	public int ciclos_disponiveis;
	public int alimentos_disponiveis;
	public int ciclo_atual;
	/// <summary>
	/// Array position of the current food; Start sets it to 0.
	/// </summary>
	public int indice_do_item; //item da matriz, não o item dentro do sistema!
	private int sorteio;
	/// <summary>
	/// Kept in step with indice_do_item by Update.
	/// </summary>
	public int item; //item dentro do sistema
	public string texto_nome;
	/// <summary>
	/// GetProcessamento stores the raw np text here, and Update then replaces it with the level
	/// label.
	/// </summary>
	public string nivel_processamento;

	public Text pergunta;
	public string ciclo;
	public string max_alim;
	public string taxa_pop_pouca;
	public string taxa_pop_media;
	public string taxa_pop_alta;
	public string max_cron;
	/// <summary>
	/// GeraTextos output: button letter, right label, wrong label, in that order.
	/// </summary>
	public string[] resultado;
	private int[] matriz_itens_escolhidos = new int[100]; //Matriz que guarda os itens que aparecerão no jogo baseado no nivel
	private string[] matriz_processamento = new string[]{"minimamente ou não processado", "processado", "ultra processado"}; //o np dos alimentos vai de 0 a 2
	/// <summary>
	/// Gera_Alimentos writes here and returns this very array, so both array fields end up
	/// referring to it.
	/// </summary>
	private int[] matriz = new int[100];

	void Start() //Ao inicializar, deverá sortear os alimentos na matriz matriz_itens_escolhidos com base no ciclo definido anteriormente
	{
		// Throws if no Text is assigned to pergunta.
		pergunta.text = "Em que nível de processamento se encontra este alimento?";
		ciclos = GetComponentInChildren<LeCiclosCSV>(); //Chama objeto que importa dados do ciclo
		alimentos = GetComponentInChildren<LeAlimentosCSV>(); //Chama objeto que importa dados dos alimentos
		ciclos_disponiveis = ciclos.NumRows();
		Debug.Log ("Gerenciador:ciclos_disponiveis:"+(ciclos_disponiveis));
		alimentos_disponiveis = alimentos.NumRows();
		Debug.Log ("Gerenciador:alimentos_disponiveis:"+(alimentos_disponiveis));
		// Each cycle value is fetched from row "1" with its own lookup; max_alim must parse as an
		// integer for Update and Gera_Alimentos.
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
		indice_do_item = 0; //ponteiro iniciado zerado para contruir a matriz de itens de 0 até max_alim


		// Slots at or beyond max_alim remain 0 after this call.
		matriz_itens_escolhidos = Gera_Alimentos ();
		Debug.Log ("Gerenciador:Primeiro item(0) da matriz é:"+(matriz_itens_escolhidos [indice_do_item]));
		resultado = GeraTextos (matriz_itens_escolhidos [indice_do_item]);
		Debug.Log ("Gerenciador:Para o indice 0, botao correto=" + resultado [0] + ", texto correto vale " + resultado [1] + " e texto errado vale " + resultado [2]);


	}

	void Update()
	{
		indice_do_item = GetIndexNumber();
		// Example: with max_alim "4", the GameOver load is requested when the index reaches 4, and
		// the lookups below still run for this frame.
		if (indice_do_item >= int.Parse (max_alim)) {
			Debug.Log ("Gerenciador: Atingiu o max_alim!!! GameOver");
			SceneManager.LoadScene ("GameOver");
		}
		// Re-reading on every frame makes these fields follow the index as soon as it changes.
		item = GetItemNumberByIndex (indice_do_item); //mantém a sincronia com o item que está a frente
		Debug.Log ("Gerenciador:pegou item: "+(item));
		texto_nome = GetNomeByIndex (indice_do_item);
		Debug.Log ("Gerenciador:pegou nome: "+(texto_nome));
		nivel_processamento = GetProcessamento (item);
		Debug.Log ("Gerenciador:pegou nivel de processamento: "+(nivel_processamento)); 

	}

	/// <summary>
	/// Advances the index only while it is no greater than max_alim, otherwise returning 10000 with
	/// the index unchanged. Example with max_alim "2": index 2 becomes 3, and a further call
	/// returns 10000.
	/// </summary>
	public int IncrementaIndexNumber()
	{
		if (indice_do_item <= int.Parse (max_alim)) {
			indice_do_item = indice_do_item + 1;
			Debug.Log ("Gerenc.Inc.Alim.Atual:O índice do item vale:" + indice_do_item);
			return indice_do_item;
		} else {
			return 10000;
		}
	}





	public int GetIndexNumber() //função que mantém o ponteiro dos itens
	{
		Debug.Log ("Gerenciador.GetIndexNumber:O número do índice alimento é:"+(indice_do_item)); 
		return indice_do_item; 
	}

	public int GetItemNumberByIndex(int index)
	{

		int item_number = matriz_itens_escolhidos[index];
		Debug.Log ("Gerenciador.GetItemNumber: O número do alimento é:" + (item_number));
		return item_number;
	}

	/// <summary>
	/// Gives the same number as GetItemNumberByIndex; only the log text differs.
	/// </summary>
	public int GetAlimNumber(int index)
	{
		Debug.Log ("Gerenciador.GetAlinumber:O número do alimento é:"+(matriz_itens_escolhidos [index]));
		return matriz_itens_escolhidos [index];
	}

	public string GetNomeByIndex(int index) //Pegar nome baseado no index, baseado no item atual (matriz_itens)
	{
		int alim_number = GetItemNumberByIndex (index);
		string alim_nome = alimentos.Find_item (alim_number.ToString()).nome.ToString ();
		Debug.Log ("Gerenciador.GetNomeByIndex:O nome do alimento atual é:" + alim_nome);
		return alim_nome;
	}

	/// <summary>
	/// Uses a food number directly instead of an array position.
	/// </summary>
	public string GetNomeByItem(int item) //Pegar nome baseado no número do item
	{
		string alim_nome = alimentos.Find_item (item.ToString()).nome.ToString ();
		Debug.Log ("Gerenciador.GetNomeByItem:O nome do alimento atual é:" + alim_nome);
		return alim_nome;
	}

	/// <summary>
	/// np is read as 0, 1 or 2 and used directly as the label index, so "2" gives "ultra
	/// processado"; other values throw. Overwrites the nivel_processamento field along the way.
	/// </summary>
	public string GetProcessamento(int item)
	{
		nivel_processamento = alimentos.Find_item (item.ToString ()).np;
		return matriz_processamento[int.Parse(nivel_processamento)];
	}

	public int[] Gera_Alimentos()
	{
		// Each draw comes from Range(1, alimentos_disponiveis + 1), whose upper bound is
		// exclusive, so values run from 1 to alimentos_disponiveis and may repeat.
		for (int i = 0; i<int.Parse(max_alim); i++) 
		{
			sorteio = UnityEngine.Random.Range (1, alimentos_disponiveis+1);
			matriz [i] = sorteio;
			Debug.Log ("Gerenciador.GeraAlimentos:O índice na matriz escolhido é:"+(i));
			Debug.Log ("Gerenciador.GeraAlimentos:O item do alimento escolhido é:"+(matriz.GetValue(i)));
			Debug.Log ("Gerenciador.GeraAlimentos: O alimento escolhido é:" + alimentos.Find_item (matriz.GetValue(i).ToString()).nome);

		}

		return matriz; 
	}

	/// <summary>
	/// Returns the answer set for one food and leaves the UI alone. Example: np "1" gives
	/// texto_correto "processado" and wrong candidates {0, 2}. One flip chooses "minimamente ou não
	/// processado" or "ultra processado", and another places the right answer on A or B.
	/// </summary>
	public string[] GeraTextos(int item)
	{

		int[] matriz_erradas = new int[2];
		int i;
		// The parsed np replaces this value before it is read.
		int np_correto = 10;
		string nome_prod;
		string texto_correto;
		string texto_errado;
		string botao_correto;
		string[] lista_de_textos = new string[3];
		Debug.Log ("Gerenciador.GeraTextos:item vale: "+(item));
		Debug.Log ("Gerenciador.GeraTextos:matriz_erradas[0] vale: "+(matriz_erradas[0])+" e matriz_erradas[1] vale: "+(matriz_erradas[1]));

		nome_prod = alimentos.Find_item (item.ToString()).nome;
		Debug.Log ("Gerenciador.GeraTextos:O alimento é:" + (nome_prod));
		np_correto = int.Parse (alimentos.Find_item (item.ToString()).np); 
		Debug.Log ("Gerenciador.GeraTextos:Nível de processamento do alimento é:" + (np_correto));
		texto_correto = matriz_processamento [np_correto ];
		Debug.Log ("Gerenciador.GeraTextos:O texto correto é:" + (texto_correto));
		// For np 0, 1 or 2, these branches store the two remaining levels in ascending order;
		// other values already threw at the label lookup.
		if (np_correto == 0) {
			matriz_erradas.SetValue (1, 0);
			matriz_erradas.SetValue (2, 1);
		}

		if (np_correto == 1) {
			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (2, 1);
		}

		if (np_correto == 2) {
			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (1, 1);
		}
		Debug.Log ("Gerenciador.GeraTextos:Os itens na matriz de erradas são:" + (matriz_erradas [0]) + " " + (matriz_erradas [1]));
		// 1 or 2 with equal chance, choosing between the two wrong levels.
		i = UnityEngine.Random.Range (1, 3);
		if (i == 1) {
			texto_errado = matriz_processamento [matriz_erradas [0]];
			Debug.Log ("Gerenciador.GeraTextos: O texto errado foi o primeiro da matriz e vale: " + (texto_errado));
		} 
		else 
		{
			texto_errado = matriz_processamento [matriz_erradas [1]];
			Debug.Log ("Gerenciador.GeraTextos:O texto errado foi o segundo da matriz e vale: " + (texto_errado));
		}
		//FIM DO SORTEIO DA MATRIZ DE ERRADAS	
		i = UnityEngine.Random.Range (1, 3); //Contrói o resultado do botão correto
		Debug.Log ("Gerenciador.GeraTextos:O botão sorteado para a alternativa correta é:" + (i));

		// Drawn independently of the wrong-label flip.
		if (i == 1) {
			botao_correto = "A";
			Debug.Log ("Gerenciador.GeraTextos:Alternativa correta é A, o texto correto é: " + (texto_correto) + "e o texto errado é: " + (texto_errado));
		} else {
			botao_correto = "B";
			Debug.Log ("Gerenciador.GeraTextos:Alternativa correta é B, o texto correto é: " + (texto_correto) + "e o texto errado é: " + (texto_errado));
		}

		// Index 0 holds the button, 1 the right text and 2 the wrong text, which is the order
		// Start logs them in.
		lista_de_textos.SetValue (botao_correto, 0);
		lista_de_textos.SetValue (texto_correto, 1);
		lista_de_textos.SetValue (texto_errado, 2);
		return lista_de_textos;
	}


	/// <summary>
	/// Keeps only the most recent instance in tela, replacing any earlier reference.
	/// </summary>
	public GameObject CriaTela(GameObject nome)
	{
		tela = (GameObject)Instantiate (nome);
		return tela;
	}
}
