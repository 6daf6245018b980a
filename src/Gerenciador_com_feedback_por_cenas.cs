using UnityEngine;
using UnityEngine.UI;

public class Gerenciador_com_feedback_por_cenas : MonoBehaviour {
	//Para poder ler os arquivos com informações sobre alimentos e ciclos:
	public LeAlimentosCSV alimentos;
	public LeCiclosCSV ciclos;


	//Para guardar a quantidade de elementos existentes dentro de cada arquivo que está sendo lido
	public int ciclos_disponiveis;
	public int alimentos_disponiveis;

	//Para guardar o ciclo atual do jogador naquele momento
	public int ciclo_atual;

	//Para guardar o índice momentâneo do item buscado
	public int alim_atual;

	//Variável para guardar nome do alimento a ser visualizado
	public string alimento_do_ciclo;

	//Variáveis relativas ao sorteio aleatório dos alimentos
	public int sorteio;
	public int ponteiro;

	public Text alternativaA;
	public Text alternativaB;
	public Text descricao;

	public string texto_correto;
	public string texto_errado;
	public string botao_correto;
	public string botao_errado;

	//guardando valores relevantes dos ciclo 
	//move ser globals, e set them uma única vez, para simplificar 
	public string ciclo;
	public string max_alim;
	public string taxa_pop_pouca;
	public string taxa_pop_media;
	public string taxa_pop_alta;
	public string max_cron;

	//numeros que sao usados para fazer as alternativas aleatoriamente
	private int[] matriz_itens_escolhidos = new int[100];		//guarda os numeros dos itens escolhidos 100 spaces
	private string[] matriz_processamento = {"minimamente ou não processado","processado", "ultra processado"};
	private int[] matriz_erradas = new int [2];


	// Use this for initialization
	void Start () {
		//Inicia conexão com os arquivos e guarda quantos existem de cada um:
		ciclos = GetComponentInChildren<LeCiclosCSV> ();
		alimentos = GetComponentInChildren<LeAlimentosCSV> ();
		ciclos_disponiveis = ciclos.NumRows ();
		Debug.Log ("Gerenciador:ciclos_disponiveis:" + ciclos_disponiveis);
		alimentos_disponiveis = alimentos.NumRows ();
		Debug.Log ("Gerenciador:alimentos_disponiveis:" + alimentos_disponiveis);

		//Guarda as variáveis do ciclo atual:
		max_alim = ciclos.Find_ciclo ("1").max_alim;
		taxa_pop_pouca = ciclos.Find_ciclo ("1").taxa_in;
		taxa_pop_media = ciclos.Find_ciclo ("1").taxa_pro;
		taxa_pop_alta = ciclos.Find_ciclo ("1").taxa_ultra;
		max_cron = ciclos.Find_ciclo ("1").max_cron;

		//imprime
		Debug.Log ("Gerenciador:Variáveis para o ciclo 1:");
		Debug.Log ("Gerenciador:max_alim:"+max_alim);
		Debug.Log ("Gerenciador:taxa_pop_pouca:"+taxa_pop_pouca);
		Debug.Log ("Gerenciador:taxa_pop_media:"+taxa_pop_media);
		Debug.Log ("Gerenciador:taxa_pop_alta:"+taxa_pop_alta);
		Debug.Log ("Gerenciador:max_cron:"+max_cron);

		//Sorteio aleatório do número de alimentos para cada ciclo.
		ciclo_atual = 1;
		alim_atual = 1;
		while (alim_atual <= int.Parse (max_alim)) {
			sorteio = Random.Range (1, alimentos_disponiveis + 1);		
			matriz_itens_escolhidos [alim_atual] = sorteio; //Here it writes in the matrix!
			Debug.Log ("O índice na matriz escolhido é:"+alim_atual);
			Debug.Log ("O item do alimento escolhido é:"+matriz_itens_escolhidos.GetValue(alim_atual));
			Debug.Log ("O alimento escolhido é:"+alimentos.Find_item(matriz_itens_escolhidos.GetValue(alim_atual).ToString()).nome);
			alim_atual = alim_atual + 1;
		}


		//ler os itens sorteados salvos na matriz:
		//usa item da matriz para fazer as alternativas e a descricao!

		for (int indice = 1; indice <= int.Parse (max_alim); indice++) {
			//Pega o proximo item a ser exibido
			ponteiro = matriz_itens_escolhidos [indice];
			Debug.Log ("Gerenciador:Item da matriz de itens escolhidos é:"+alimentos.Find_item(ponteiro.ToString()).nome);
			GeraTextos (ponteiro);
		}
	}


	// Update is called once per frame
	void Update () {
	}

	//A função abaixo gera os textos separados para os 3 botões
	//texto corretor, texto errado 1, texto errado 2
	//texto correto e botão correto é devolvido como string
	//texto errado é armazenado na matriz que é devolvida na função
	public void GeraTextos(int item){
		//inicializa variáveis usadas
		int caso;
		//seta arrays para 0
		matriz_erradas.SetValue (0, 0);
		matriz_erradas.SetValue (0, 1);


		descricao.text = alimentos.Find_item (item.ToString ()).nome;	//Faz o texto da descrição, o next alimento predefinido
		Debug.Log("Gerenciador.GeraTextos:O alimento é:"+alimentos.Find_item (item.ToString ()).nome);
		int np = int.Parse (alimentos.Find_item (item.ToString ()).np);	//Guarda o processamento do próximo alimento, para comparar após
		Debug.Log("Gerenciador.GeraTextos:Nível de processamento do alimento é:"+np);



		texto_correto = matriz_processamento [np - 1].ToString ();		//Faz o texto que sera utilizado na alternativa correta

		caso = Random.Range (1, 3);
		Debug.Log ("Gerenciador.GeraTextos:O botão para a alternativa correta é:" + caso);

		//Faz a distincao de qual alternativa eh a correta, e armazena os textos incorretos
		//também grava a posicao da descrição correta no vetor "matriz de erradas" para trabalhar com isso em outro for posteriormente
		if (caso == 1) { //Caso 1 correto eh A
			botao_correto = "A";
			botao_errado = "B";
			alternativaA.text = texto_correto;
			Debug.Log("Gerenciador.GeraTextos:Alternativa correta é A e o texto correto é:"+alternativaA.text);
			//Este for armazena as descricoes "erradas" dos alimentos
			//trabalha para aproveitar o código que pode ser usado para quaisquer dos 3 processamentos alimentares
			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (0, 1);
			int i = 0;
			for (int k = 1; k <= 3; k++) {
				if (k != np) {
					matriz_erradas.SetValue (k, i);
					i++;
				}
			}
			Debug.Log ("Gerenciador.GeraTextos:Os itens na matriz de erradas são:" + matriz_erradas[0] + " " + matriz_erradas[1]);

			// ## aqui resolve qual alternativa eh errada 


			caso = Random.Range (1, 3);
			if (caso == 1) {
				texto_errado = matriz_processamento [matriz_erradas[0] -1];
				alternativaB.text = texto_errado;
				Debug.Log ("Gerenciador.GeraTextos: A alternativa errada é B, primeiro item, e o texto errado é:" + alternativaB.text);
			} else {
				texto_errado = matriz_processamento [matriz_erradas[1] -1];
				alternativaB.text = texto_errado;
				Debug.Log ("Gerenciador.GeraTextos:A alternativa errada é B, segundo item, e o texto errado é:" + alternativaB.text);
			}
			//fim aqui resolve qual alternativa eh errada 

		} else { //contraria do caso 1 eh se o caso 2 acontece: correta = B
			botao_correto = "B";
			botao_errado = "A";
			alternativaB.text = texto_correto;
			Debug.Log ("Gerenciador.GeraTextos:Alternativa correta é B e o texto correto é:" + alternativaB.text);
			//Este for armazena as descricoes "erradas" dos alimentos
			//trabalha para aproveitar o código que pode ser usado para quaisquer dos 3 processamentos alimentares
			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (0, 1);
			int i = 0;
			for (int k = 1; k <= 3; k++) {
				if (k != np) {
					matriz_erradas.SetValue (k, i);
					i++;
				}
			}
			Debug.Log ("Gerenciador.GeraTextos:Os itens na matriz de erradas são:" + matriz_erradas [0] + " " + matriz_erradas [1]);

			// ## aqui resolve qual alternativa eh errada 

			caso = Random.Range (1, 3);
			if (caso == 1) {
				texto_errado = matriz_processamento [matriz_erradas[0] - 1];
				alternativaA.text = texto_errado;
				Debug.Log ("Gerenciador.GeraTextos: A alternativa errada é A, primeiro item, e o texto errado é:" + alternativaA.text);
			} else {
				texto_errado = matriz_processamento [matriz_erradas[1] - 1];
				alternativaA.text = texto_errado;
				Debug.Log ("Gerenciador.GeraTextos:A alternativa errada é A, segundo item,  e o texto errado é:" + alternativaA.text);
			}
			//fim aqui resolve qual alternativa eh errada 

			//zera o "cache"
			matriz_erradas.SetValue (0, 0);
			matriz_erradas.SetValue (0, 1);
			return;


		}
		//fim aqui resolve qual alternativa eh correta

	}


	public void BotaoA(){
		Debug.Log ("Gerenciador.BotaoA: Botão escolhido foi A");

		if (botao_correto == "A") {				//Caso A esteja certo, girar mundo para direita, seta sprite virado para direita
			Debug.Log ("Gerenciador.BotaoA: Botão escolhido foi A e botão correto é A");
		} else {							//Caso erro, gira mundo para esquerda, seta sprite virado para esquerda
			Debug.Log ("Gerenciador.BotaoA: Botão escolhido foi A e botão correto é B");
		}
	}


	public void BotaoB(){
		Debug.Log ("Gerenciador.BotaoB: Botão escolhido foi B");
		if (botao_correto == "B") {				//Caso B esteja correta, girar mundo para esquerda, seta sprite virado para esquerda
			Debug.Log ("Gerenciador.BotaoB: Botão escolhido foi B e botão correto é B");
		} else {							//Caso erro, gira mundo para direita, seta sprite virado para direita
			Debug.Log ("Gerenciador.BotaoB: Botão escolhido foi B e botão correto é A");
		}
	}

}
