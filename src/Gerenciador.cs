using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Gerenciador : MonoBehaviour
{

    //Inicializa variáveis comuns as duas cenas de jogo
    public GameObject tela;

    //Para poder ler os arquivos com informações sobre alimentos e ciclos:
    public LeAlimentosCSV2 alimentos;
    public LeCiclosCSV ciclos;

    ///Para obter os contadores armazenados dentro dos arquivos: ou seu tamanho
    public int ciclos_disponiveis;
    public int alimentos_disponiveis;
    public int ciclo_atual;

    // para pegar o índice atual do item na matriz e usar na passagem entre minijogos
    public int indice_do_item;

    //usado para sortear numero dos alimentos!
    private int sorteio;

    //usado para guardar os valores:
    public int item;
    public string texto_nome;		//guarda nome do alimento
    public string nivel_processamento;

    public string teste; //usado para debug
    public string ciclo;
    public string max_alim;

    public string taxa_in;
    public string taxa_pro;
    public string taxa_ultra;
    public string max_cron;

    public string[] resultado;

    //numeros que sao usados para fazer as alternativas aleatoriamente
    private int[] matriz_itens_escolhidos = new int[20];		//numero de alimentos max 20
    private string[] matriz_processamento = { "in natura ou minimamente processado", "processado", "ultra processado" };
    private int[] matriz = new int[20];


    //declarações para listas dos alimentos para salvar a evolução
    public List<int> listaAlimentosIn;
    public List<int> listaAlimentosPro;
    public List<int> listaAlimentosUltra;

    //Objeto gameData com todos os Dados do jogador!
    public gameData dados;
    public GameObject GOData; //gameObject para o gameData!

    //Guarda elemento da data no jogo:
    void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }


    // Use this for initialization
    void Start()
    {
        //Inicia conexão com os arquivos e guarda quantos existem de cada um:
        ciclos = GetComponentInChildren<LeCiclosCSV>();
        alimentos = GetComponentInChildren<LeAlimentosCSV2>();
        ciclos_disponiveis = ciclos.NumRows();
        alimentos_disponiveis = alimentos.NumRows();

        //Guarda as variáveis do ciclo atual:
        max_alim = ciclos.Find_ciclo(ciclo_atual.ToString()).max_alim;
        taxa_in = ciclos.Find_ciclo(ciclo_atual.ToString()).taxa_in;
        taxa_pro = ciclos.Find_ciclo(ciclo_atual.ToString()).taxa_pro;
        taxa_ultra = ciclos.Find_ciclo(ciclo_atual.ToString()).taxa_ultra;
        max_cron = ciclos.Find_ciclo(ciclo_atual.ToString()).max_cron;


        //Inicializa o indice do item e zera na primeira mecânica!
        indice_do_item = 0;

        //gera uma lista com os numeros dos alimentos sorteados para o jogo
        matriz_itens_escolhidos = Gera_Alimentos();


        //gera textos para o primeiro item da lista de itens escolhidos
        resultado = GeraTextos(matriz_itens_escolhidos[indice_do_item]);

    }

    // Update is called once per frame
    void Update()
    {
        indice_do_item = GetIndexNumber();
        //verifica se o número de alimentos apresentados na Thunder é igual ao número informado
        //pelo Ciclo, caso seja, todos os alimentos já foram apresentados e o jogo termina!
        if (indice_do_item >= int.Parse(max_alim))
        {
            Debug.Log("Gerenciador: Atingiu o max_alim!!! GameOver");
            SceneManager.LoadScene("menu");
            return;
        }

        item = GetItemNumberByIndex(indice_do_item);
        texto_nome = GetNomeByIndex(indice_do_item);
        nivel_processamento = GetProcessamento(item);
    }

    //A função abaixo incrementa o índice na matriz, caso este ainda não tenha passado do máximo de alimentos!!!!!
    public int IncrementaIndexNumber()
    {
        if (indice_do_item <= int.Parse(this.max_alim))
        {
            this.indice_do_item = this.indice_do_item + 1;
            Debug.Log("Gerenc.Inc.Alim.Atual:O índice do item vale:" + this.indice_do_item);
            return this.indice_do_item;
        }
        else
        {
            return 10000;
        }
    }

    //A função abaixo lê e retorna o índice do índice em que o jogo está atualmente
    public int GetIndexNumber()
    {
        Debug.Log("Gerenciador.GetIndexNumber:O número do índice alimento é:" + this.indice_do_item);
        return this.indice_do_item;
    }

    //A função abaixo lê e retorna o número do item na lista, com base no índice!
    public int GetItemNumberByIndex(int index)
    {
        int getitem;
        getitem = matriz_itens_escolhidos[index];
        Debug.Log("Gerenciador.GetItemNumber: O número do alimento é:" + getitem);
        return getitem;
    }

    //A função abaixo lê e retorna o número do item na lista, com base no índice!
    public int GetAlimNumber(int index)
    {
        Debug.Log("Gerenciador.GetAlinumber:O número do alimento é:" + matriz_itens_escolhidos[index]);
        return matriz_itens_escolhidos[index];
    }

    //A função abaixo lê e retorna o nome do alimento na lista, com base no índice!
    public string GetNomeByIndex(int index)
    {
        int getitem;
        string nome_alimento;
        getitem = GetItemNumberByIndex(index);
        nome_alimento = AlimentoInfo.valueOf(getitem).nome;
        Debug.Log("Gerenciador.GetNomeByIndex:O nome do alimento atual é:" + nome_alimento);
        return nome_alimento;
    }

    //A função abaixo recebe o número do item, lê e retorna o nome do alimento na lista, com base no índice!
    public string GetNomeByItem(int item)
    {
        string nome_alimento;
        nome_alimento = AlimentoInfo.valueOf(item).nome;
        Debug.Log("Gerenciador.GetNomeByItem:O nome do alimento atual é:" + nome_alimento);
        return nome_alimento;
    }


    //A função abaixo lê e retorna o nível de processamento do alimento naquele índice!
    //por enquanto não é bem assim, mas ok.
    public int GetNumeroProcessamento(int item)
    {
        nivel_processamento = AlimentoInfo.valueOf(item).np.ToString();
        return int.Parse(nivel_processamento);
    }

    //A função abaixo lê e retorna o nível de processamento do alimento naquele índice!
    //por enquanto não é bem assim, mas ok.
    public string GetProcessamento(int item)
    {
        nivel_processamento = AlimentoInfo.valueOf(item).np.ToString();
        return matriz_processamento[(int.Parse(nivel_processamento))];
    }


    //A função abaixo gera todos os alimentos uma única vez no início do jogo, para posterior uso!
    public int[] Gera_Alimentos()
    {
        //cria matriz temporária para guardar sorteios
        //Esta matriz serve para definir se aquele item foi sorteado ou não
        //Assim, eu descubro se o sorteio valido será ainda possível ou não, pelo algoritmo
        //O que define sorteio valido:
        //São existem itens não ultra-processados
        //Se ainda existem ultra-processados 
        //===============================================
        //Incio a matriz considerando que nada foi escolhido!
        bool[] matriz_temporaria = new bool[alimentos_disponiveis + 1];
        for (int i = 0; i < alimentos_disponiveis + 1; i++)
        {
            matriz_temporaria[i] = false;
        }

        //Criar matriz de calculadas, para desenvolver inicialmente!
        int[] matriz_calculadas = new int[3]; //Somente existem 3 níveis de processamento 0-inatura,1-pro, 2-ultra
        matriz_calculadas[0] = 0;
        matriz_calculadas[1] = 0;
        matriz_calculadas[2] = 0;
        //Criar matriz desejadas
        int[] matriz_desejados = new int[3]; //Inicia matriz com número desejado para cada processamento por ciclo
        matriz_desejados[0] = (int)Mathf.Round(float.Parse(taxa_in) * int.Parse(max_alim));
        matriz_desejados[1] = (int)Mathf.Round(float.Parse(taxa_pro) * int.Parse(max_alim));
        matriz_desejados[2] = int.Parse(max_alim) - (matriz_desejados[0] + matriz_desejados[1]);



        for (int i = 0; i < int.Parse(max_alim); i++)
        {
            bool decidindo;

            do
            {
                sorteio = Random.Range(1, alimentos_disponiveis + 1);
                if (matriz_temporaria[sorteio]) //Caso tenha sido usado antes
                {
                    //Caso o número tenha sido sorteado antes, reinicia o sorteio
                    decidindo = false;
                }
                else
                {
                    int getProcessamento;

                    getProcessamento = AlimentoInfo.valueOf(sorteio).np;
                    if (matriz_calculadas[getProcessamento] < matriz_desejados[getProcessamento])
                    {
                        matriz_calculadas[getProcessamento]++;
                        decidindo = true;

                    }
                    else
                    {
                        decidindo = false;
                    }
                }

            } while (!decidindo);

            // seta o número sorteado como usado, ==> true
            matriz_temporaria[sorteio] = true;

            //salva na matriz do processamento atual 
            switch (AlimentoInfo.valueOf(sorteio).np)
            {

                case 0: listaAlimentosIn.Add(sorteio); break;
                case 1: listaAlimentosPro.Add(sorteio); break;
                case 2: listaAlimentosUltra.Add(sorteio); break;
            }
            matriz[i] = sorteio;
        }

        //Descarta matriz temporária 
        matriz_temporaria = null;
        return matriz;
    }

    //A função abaixo gera os textos separados para os 3 botões
    //texto corretor, texto errado 1, texto errado 2
    //texto correto e botão correto é devolvido como string
    //texto errado é armazenado na matriz que é devolvida na função
    public string[] GeraTextos(int item)
    {
        //inicializa variáveis usadas
        int aleatoria;
        int[] matriz_erradas = new int[2];
        //matriz de itens erroneos possíveis
        int np = 10;

        string texto_correto, texto_errado1, texto_errado2, botao_correto;
        //matriz de texto para ser enviada no return
        string[] matriz_texto = new string[3];


        //seta o texto correto
        texto_correto = AlimentoInfo.valueOf(item).nome;

        //seta o nível de processamento para as operações seguintes
        np = AlimentoInfo.valueOf(item).np;
        //np contem o nivel de processamento do alimento
        //setando nivel correto
        texto_correto = matriz_processamento[np];

        //seta matriz erradas para conter as outras options erroneas
        if (np == 0)
        {
            //o indice 0 = inatura || o indice 1 == pro | 2 == ultra
            matriz_erradas.SetValue(1, 0);
            matriz_erradas.SetValue(2, 1);
        }
        if (np == 1)
        {
            matriz_erradas.SetValue(0, 0);
            matriz_erradas.SetValue(2, 1);
        }
        if (np == 2)
        {
            matriz_erradas.SetValue(0, 0);
            matriz_erradas.SetValue(1, 1);
        }

        Debug.Log("Gerenciador.GeraTextos:Os itens na matriz de erradas são:" + matriz_erradas[0] + " " + matriz_erradas[1]);

        //resolvendo ordem de posicao 

        //handling displaying texts -- ERRADO 1

        aleatoria = Random.Range(1, 3);
        //caso 1, errado será o item na posicao 0 de matriz_erradas
        if (aleatoria == 1)
        {
            texto_errado1 = matriz_processamento[matriz_erradas[0]];
        }
        else
        {
            texto_errado1 = matriz_processamento[matriz_erradas[1]];
        }

        //aqui resolve qual o botao correto
        aleatoria = Random.Range(1, 3);
        if (aleatoria == 1)
        {
            botao_correto = "A";
        }
        else
        {
            botao_correto = "B";
        }

        matriz_texto.SetValue(botao_correto, 0);
        matriz_texto.SetValue(texto_correto, 1);
        matriz_texto.SetValue(texto_errado1, 2);


        return matriz_texto;
    }


    //A função abaixo cria a tela e devolve dados à  função que a invocou permitido o uso de sua Thummer
    public GameObject CriaTela(GameObject nome)
    {
        tela = Instantiate(nome);
        return tela;
    }

    //A função abaixo apenas define o ciclo que será usado 
    public int DefineCiclo(int ciclo)
    {
        ciclo_atual = ciclo;
        return ciclo_atual;
    }

    //A função abaixo retorna a matriz com o número de itens sorteados/escolhidos
    public int[] GetMatrizItensEscolhidos()
    {
        return matriz_itens_escolhidos;
    }

    public List<int> GetListaAlimentosIn()
    {
        return listaAlimentosIn;
    }

    public List<int> GetListaAlimentosPro()
    {
        return listaAlimentosPro;
    }

    public List<int> GetListaItensUltra()
    {
        return listaAlimentosUltra;
    }

}
