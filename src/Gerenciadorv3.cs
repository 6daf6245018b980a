using UnityEngine;
using UnityEngine.SceneManagement;


public class Gerenciadorv3 : MonoBehaviour{

	/* Varíáveis criadas para a tela da pontuação, para o prefab e para os dados lidos dos arquivos*/
	public GameObject tela;
	public LeAlimentosCSV alimentos;
	public LeCiclosCSV ciclos;
	public int ciclos_disponiveis, alimentos_disponiveis, ciclo_atual, indice_do_item;
	private int sorteio;
	public int item;
	public string texto_nome, nivel_processamento, ciclo, max_alim, taxa_in, taxa_pro, taxa_ultra, max_cron;
	public string[] resultado;
	private int [] matriz_itens_escolhidos = new int[100];
	private string [] matriz_processamento = {"minimamente ou não processado", "processado", "ultra processado"};
	private int [] matriz = new int[100];

	void Start (){

		//lendo os arquivos e pegando os dados deles sobre ciclos e alimentos;
		ciclos = GetComponentInChildren<LeCiclosCSV>();
		alimentos = GetComponentInChildren<LeAlimentosCSV>();

		//Número de alimentos e ciclos disponíveis
		
		ciclos_disponiveis = ciclos.NumRows();
		Debug.Log("Gerenciador:ciclos_disponiveis:" + ciclos_disponiveis);
		alimentos_disponiveis = alimentos.NumRows();
		Debug.Log("Gerenciador:alimentos_disponiveis:" + alimentos_disponiveis);
	
		//Pegando dados do ciclo1

		max_alim = ciclos.Find_ciclo("1").max_alim;
		taxa_in = ciclos.Find_ciclo("1").taxa_in;
		taxa_pro = ciclos.Find_ciclo("1").taxa_pro;
		taxa_ultra = ciclos.Find_ciclo("1").taxa_ultra;
		max_cron = ciclos.Find_ciclo("1").max_cron;

		Debug.Log("Gerenciador:Variáveis para o ciclo 1:"); //número máximo de alimentos que aparecem no ciclo 1
		Debug.Log("Gerenciador:max_alim:" + max_alim);
		Debug.Log("Gerenciador:taxa_pop_pouca:" + taxa_in);
		Debug.Log("Gerenciador:taxa_pop_media:" + taxa_pro);
		Debug.Log("Gerenciador:taxa_pop_alta:" + taxa_ultra);
		Debug.Log("Gerenciador:max_cron:" + max_cron);

		ciclo_atual = 1; //Ciclo atual inicial é o ciclo 1
		indice_do_item = 0; //índice inicial da matriz de alimentos escolhidos

		//Gerando alimentos sorteados aleatoriamente para serem processados no jogo;

		matriz_itens_escolhidos = Gera_Alimentos();
		Debug.Log("Gerenciador:Primeiro item(0) da matriz é:" + matriz_itens_escolhidos[indice_do_item]);

		resultado = GeraTextos(matriz_itens_escolhidos[indice_do_item]);
		//resultado[0] --> texto da alternativa correta(botão A ou botão B)
		//resultado[1] --> texto alternativa correta
		//resultado[2] --> texto alternativa errada

		Debug.Log("Gerenciador:Para o indice 0, botao correto="+resultado[0]+", texto correto vale "+resultado[1]+" e texto errado vale "+resultado[2]); 

	}

	void Update(){

		indice_do_item = GetIndexNumber();

		if(indice_do_item >= int.Parse(max_alim)){
			Debug.Log("Gerenciador: Atingiu o max_alim!!! GameOver");
			//fim do jogo vai para o menu
			SceneManager.LoadScene("menu");
			return;
		}
		

		item = GetItemNumberByIndex(indice_do_item);
		Debug.Log("Gerenciador:pegou item: "+item);

		texto_nome = GetNomeByIndex(indice_do_item);
		Debug.Log("Gerenciador:pegou nome: "+texto_nome);
		
		nivel_processamento = GetProcessamento(item);
		Debug.Log("Gerenciador:pegou nivel de processamento: "+nivel_processamento);

	}

	public int IncrementaIndexNumber(){

		if(indice_do_item <= int.Parse(max_alim)){
			indice_do_item = ++indice_do_item;
			Debug.Log("Gerenc.Inc.Alim.Atual:O índice do item vale:"+indice_do_item);
			return indice_do_item;
		}else {
			return 10000;
		}
	}

	public int GetIndexNumber(){
			Debug.Log("Gerenciador.GetIndexNumber:O número do índice alimento é:"+indice_do_item);
			return indice_do_item;
	}

	public int GetItemNumberByIndex(int index){
			int item = matriz_itens_escolhidos[index];
			Debug.Log("Gerenciador.GetItemNumber: O número do alimento é:"+item);
			return item;
	}

	public int GetAlimNumber(int index){
			Debug.Log("Gerenciador.GetAlinumber:O número do alimento é:"+matriz_itens_escolhidos[index]);
			return matriz_itens_escolhidos[index];
	}

	public string GetNomeByIndex(int index){
		int item = GetItemNumberByIndex(index);
		string texto_nome = alimentos.Find_item(item.ToString()).nome.ToString();
		Debug.Log("Gerenciador.GetNomeByIndex:O nome do alimento atual é:"+texto_nome);
		return texto_nome;
	}

	public string GetNomeByItem(int item){
		string texto_nome = alimentos.Find_item(item.ToString()).nome.ToString();
		Debug.Log("Gerenciador.GetNomeByItem:O nome do alimento atual é:"+texto_nome);
		return texto_nome;
	}

	public string GetProcessamento(int item){

		nivel_processamento = alimentos.Find_item(item.ToString()).np;

		return matriz_processamento[int.Parse(nivel_processamento)];

	}

	public int[] Gera_Alimentos(){
		
		//Gera Randomicamente o número de alimentos desejado
		//Gera os números e coloca dentro da matriz os números dos itens 
		//vai gerar a quantidade =  int.parse(max_alim)
		//indice do alimento é referente ao alimento disponível que estará indo para o Início do jogo

		for (int i = 0; i < int.Parse(max_alim); i++){ 
				sorteio = Random.Range(1, alimentos_disponiveis+1); //sorteio é um número aleatório
				matriz[i] = sorteio;
				Debug.Log("Gerenciador.GeraAlimentos:O índice na matriz escolhido é:"+i);
				Debug.Log("Gerenciador.GeraAlimentos:O item do alimento escolhido é:"+matriz.GetValue(i));
				Debug.Log("Gerenciador.GeraAlimentos: O alimento escolhido é:"+alimentos.Find_item((matriz.GetValue(i)).ToString()).nome);

			}

		return matriz;
		
	}

	public string[] GeraTextos(int item){
	
		int o;
		int[] matriz_erradas = new int[2];
		int np = 10;
		string texto_errado;
		string botao_texto_correto;

		string[] resultados = {"0", "texto_correto", "errada_sorteada"};
		

		Debug.Log("Gerenciador.GeraTextos:item vale: "+item);
		Debug.Log("Gerenciador.GeraTextos:matriz_erradas[0] vale: "+matriz_erradas[0]+" e matriz_erradas[1] vale: "+matriz_erradas[1]);

		string nome_alim_atual = alimentos.Find_item((item).ToString()).nome;
		Debug.Log("Gerenciador.GeraTextos:O alimento é:" +nome_alim_atual);
		
		string np_alim_atual = alimentos.Find_item((item).ToString()).np;
		np = int.Parse(np_alim_atual);
		Debug.Log("Gerenciador.GeraTextos:Nível de processamento do alimento é:" +np);

		string texto_correto = matriz_processamento[np]; //Pega a string utilizando o valor que pegou do np do alimento; 
		Debug.Log("Gerenciador.GeraTextos:O texto correto é:" +texto_correto);

		
		if (np == 0){
			matriz_erradas.SetValue(1, 0);
			matriz_erradas.SetValue(2, 1);
		}
		if (np == 1){
			matriz_erradas.SetValue(0, 0);
			matriz_erradas.SetValue(2, 1);
		}
		if (np == 2){
			matriz_erradas.SetValue(0, 0);
			matriz_erradas.SetValue(1, 1);
		}
		

		Debug.Log("Gerenciador.GeraTextos:Os itens na matriz de erradas são:" +matriz_erradas[0]+" "+matriz_erradas[1]);
		
		
		
		o = Random.Range(1, 3);

		if (o == 1 ){
			texto_errado = matriz_processamento[matriz_erradas[0]];
			Debug.Log("Gerenciador.GeraTextos: O texto errado foi o primeiro da matriz e vale: "+texto_errado);
		}else{
			texto_errado = matriz_processamento[matriz_erradas[1]];
			Debug.Log("Gerenciador.GeraTextos:O texto errado foi o segundo da matriz e vale: "+texto_errado);
			}
		
		
		o = Random.Range(1, 3);
		Debug.Log("Gerenciador.GeraTextos:O botão sorteado para a alternativa correta é:" +o);

		if (o == 1){
			botao_texto_correto = "A";
			Debug.Log("Gerenciador.GeraTextos:Alternativa correta é A, o texto correto é: "+texto_correto+"e o texto errado é: "+texto_errado);
		}else{
			botao_texto_correto = "B";
			Debug.Log("Gerenciador.GeraTextos:Alternativa correta é B, o texto correto é: "+texto_correto+"e o texto errado é: "+texto_errado);
		}

		resultados.SetValue(botao_texto_correto, 0);
		resultados.SetValue(texto_correto, 1);
		resultados.SetValue(texto_errado, 2);
		
		return resultados;
		
	}

	

	public GameObject CriaTela(GameObject nome)
	{
			//Criando uma instância do prefab recebido
			tela = Instantiate(nome) as GameObject; 
			return tela;
	}
	
}
