using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControleInicio : MonoBehaviour {

	private Gerenciador gerenciador;
    public GameObject TelaErro;
	public GameObject TelaCerto;
	private GameObject tela;
	public Score score;
    public float timeLeft;

    //Controlador de contexto das cenas filhas
    public int ciclo_atual;
    public int indice;
    public int item;
    public int contador_alimentos;
    public Slider slider;
    
    //Textos
    public Text pontos; //Player score
    public Text descricao_alimento;
    public Text numero_alimentos; //Restantes na fase
    public Text cron;
	public Text alternativaA;
	public Text alternativaB;
    public KeyCode tecla;
    public Image imagem_alimento;

    public string processamento;
    public string[] resultado;
    public string ciclo;
    public string max_alim;
    public string taxa_pop_pouca;
    public string taxa_pop_media;
    public string taxa_pop_alta;
    public string max_cron;

    public Sprite sprite_alimento;
    public GameObject alimento;
    public string string_alimento;
    

	// Use this for initialization
	void Start () {

		//Instancia os controladores
		gerenciador = FindObjectOfType<Gerenciador>();
		score = FindObjectOfType<Score>();

        //Pega configurações do arquivo
        ciclo = gerenciador.ciclo;
        taxa_pop_pouca = gerenciador.taxa_in;
        taxa_pop_media = gerenciador.taxa_pro;
        taxa_pop_alta = gerenciador.taxa_ultra;
        max_alim = gerenciador.max_alim;
        max_cron = gerenciador.max_cron;
        ciclo_atual = gerenciador.ciclo_atual;

        //Pega o cronômetro
        cron.text = max_cron;
        timeLeft = float.Parse(cron.text);
        Debug.Log("ControleInicio:O cron vale: " + cron.text);
        
        //Pega o Score e mostra na tela
        pontos.text = score.GetPonto().ToString();
        Debug.Log("ControleInicio:O score vale: " + pontos.text);

        //Barra de progresso do jogador
        slider.value = score.GetChaveSlider();
        Debug.Log("ControleInicio:O slider vale: " + slider.value.ToString());

        //Pega o item atual
        indice = gerenciador.GetIndexNumber();
        Debug.Log("ControleInicio:Pegou o índice: " + indice.ToString());
        
        //Pega informação de total de itens na coleção
        max_alim = gerenciador.max_alim;
        Debug.Log("ControleInicio:Pegou o max_alim: " + max_alim);

        //Mostra no Text o quanto falta para chegar no final do ciclo
	        contador_alimentos = int.Parse(max_alim) - indice;
	        numero_alimentos.text = contador_alimentos.ToString();
        
        //Pega o item correspondente ao índice, o nome do item e o processamento associado            
        processamento = gerenciador.GetProcessamento(gerenciador.GetItemNumberByIndex(indice));
        item = gerenciador.GetItemNumberByIndex(indice);
        Debug.Log("ControleInicio:Pegou o item: " + item.ToString());

        //Mostra o nome do alimento na tela
        descricao_alimento.text = gerenciador.GetNomeByItem(item);

        //Carrega a imagem do item
        string_alimento = item.ToString();
		sprite_alimento = Resources.Load<Sprite>(string_alimento);
        alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;

        //Carrega texto aleatório de processamento a partir do item
        resultado = gerenciador.GeraTextos(item);
        if (resultado[0]=="A")
        {
            alternativaA.text = resultado[1];
            alternativaB.text = resultado[2];
        }
        else
        {
            alternativaB.text = resultado[1];
            alternativaA.text = resultado[2];
        }
        
	}
	
	// Update is called once per frame
	void Update () {

       timeLeft -= Time.deltaTime;

        //Chama o método que confere se algumas das teclas de direção foram pressionadas
        PegaTecla();
        
       //Conta 10 segundos para cada alimento antes de pegar uma opção errada
       if (Mathf.Round(timeLeft) >= 10f)
        {
            cron.text = string.Empty + Mathf.Round(timeLeft);
        }
        if (Mathf.Round(timeLeft) < 10f)
        {
            cron.text = "0" + Mathf.Round(timeLeft);
        }
        if (Mathf.Round(timeLeft) < 1f)
        {
            Debug.Log("ControleInicio: Acabou o tempo!");
            score.isOmissao = true;
            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft, indice);
            score.matriz_respostas.SetValue(false, indice);
            //Chama o método de gravar o CSV
            GravaEscolha();
            CarregaTela(TelaErro);
        }
    }

    public GameObject CarregaTela(GameObject nome)
    {
        //Antes de carregar a tela, destroi o seu objeto
        Destroy(this.gameObject);

        tela = Instantiate(nome) as GameObject;
        return tela;
    }

    public GameObject CriaTela(GameObject nome)
    {
        tela = Instantiate(nome) as GameObject;
        return tela;
    }

    public bool DestroiTela(GameObject nome)
    {
        Destroy(nome);
        return true;
    }

    public void BotaoA()
    {
        Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A");
        score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft, indice);
        score.matriz_respostas.SetValue(resultado[0] == "A", indice);
        GravaEscolha();
        if (resultado[0] == "A")
        {
            Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é A");
            CarregaTela(TelaCerto);
        }
        else
        {
            Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é B");
            CarregaTela(TelaErro);
        }
    }

    public void BotaoB()
    {
        Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B");
        score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft, indice);
        score.matriz_respostas.SetValue(resultado[0] == "B", indice);
        GravaEscolha();
        if (resultado[0] == "B")
        {
            Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é B");
            CarregaTela(TelaCerto);
        }
        else
        {
            Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é A");
            CarregaTela(TelaErro);
        }
    }

    public void PegaTecla()
    {
        //Checa se tecla seta esquerda
        //Checa se alimento aleatório de processamento "NP"
        //Grava arquivo csv
         if (Input.GetKey(KeyCode.LeftArrow) && resultado[0] == "A")
         {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi esquerda e botão correto é A");
            //Salvaa score atual
            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft, indice);
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice]);
            score.matriz_respostas.SetValue(true, indice);
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice]);
            
            //Chama o método que salva os dados num .csv
            GravaEscolha();

            //Carrega a tela de certo
            CarregaTela(TelaCerto);
        }

         //Checa se alimento aleatório de processamento "NP"
         //Grava arquivo csv
         if (Input.GetKey(KeyCode.LeftArrow) && resultado[0] == "B")
        {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi esquerda e botão correto é B");
            //Salvaa score atual
            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft, indice);
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice]);
            score.matriz_respostas.SetValue(false, indice);
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice]);
            
            //Chama o método que salva os dados num .csv
            GravaEscolha();

            //Carrega a tela de erro
            CarregaTela(TelaErro);
        }

         //Checa se alimento aleatório de processamento "NP"
         //Grava arquivo csv
         if (Input.GetKey(KeyCode.RightArrow) && resultado[0] == "B")
        {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi direita e botão correto é B");
            //Salvaa score atual
            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft, indice);
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice]);
            score.matriz_respostas.SetValue(true, indice);
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice]);
            
            //Chama o método que salva os dados num .csv
            GravaEscolha();

            //Carrega a tela de certo
            CarregaTela(TelaCerto);
        }

         //Checa se alimento aleatório de processamento "NP"
         //Grava arquivo csv
         if (Input.GetKey(KeyCode.RightArrow) && resultado[0] == "A")
        {
            Debug.Log("ControleInicio.PegaTecla: Seta escolhida foi direita e botão correto é A");
            //Salvaa score atual
            score.matriz_tempo_utilizado.SetValue(int.Parse(max_cron) - timeLeft, indice);
            Debug.Log("ControleInicio.PegaTecla: O tempo gasto de resposta vale: " + score.matriz_tempo_utilizado[indice]);
            score.matriz_respostas.SetValue(false, indice);
            Debug.Log("ControleInicio.PegaTecla: O valor bool da matriz_respostas vale: " + score.matriz_respostas[indice]);
            
            //Chama o método que salva os dados num .csv
            GravaEscolha();

            //Carrega a tela de erro
            CarregaTela(TelaErro);
        }

        
         if (Input.GetKey(KeyCode.Escape))
        {
            Debug.Log("ControleInicio.PegaTecla: Apertou a tecla escape");
            SceneManager.LoadScene("menu");
        }
    }

    public void GravaEscolha()
    {

        //Será chamado quando alguma alternativa for escolhida
        //Cria um .csv e grava os valores:
        // Quando der clique, compara e salva o resultado.
        
        // id, nome, idade, timestamp, nivel, fase, alim_mg, alim_np, alim_gn, acertou, t_resposta, pontos

        //Será chamado quando deu tempo da criança sair da fase sem dar a resposta.
        //Cria um .csv e grava os valores apenas com a informação do clique de errado e os valores default:
        


        //Variaveis default
        string id = "32";
        Debug.Log("ControleInicio.GravaEscolha: id vale:" + id);
        
        string nome = "Aluno Exemplo";
        Debug.Log("ControleInicio.GravaEscolha: nome vale:" + nome);
        
        string idade = "12";
        Debug.Log("ControleInicio.GravaEscolha: idade vale:" + idade);
        
        string timestamp = System.DateTime.Now.ToString("G");
        Debug.Log("ControleInicio.GravaEscolha: timestamp vale:" + timestamp);
        
        string nivel = score.GetNivel();
        Debug.Log("ControleInicio.GravaEscolha: nivel vale:" + nivel);
        
        string fase = "1";
        Debug.Log("ControleInicio.GravaEscolha: fase vale:" + fase);
        
        string alim_mg = gerenciador.GetItemNumberByIndex(indice).ToString();
        Debug.Log("ControleInicio.GravaEscolha: alim_mg vale:" + alim_mg);
        
        string alim_np = processamento;
        Debug.Log("ControleInicio.GravaEscolha: alim_np vale:" + alim_np);
        
        string alim_gn = "gn";
        Debug.Log("ControleInicio.GravaEscolha: alim_gn vale:" + alim_gn);
        
        string acertou = score.matriz_respostas.GetValue(indice).ToString();
        Debug.Log("ControleInicio.GravaEscolha: acertou vale:" + acertou);
        
        string t_resposta = score.matriz_tempo_utilizado.GetValue(indice).ToString();
        Debug.Log("ControleInicio.GravaEscolha: t_resposta vale:" + t_resposta);
        
        string pontos = score.GetPonto().ToString();
        Debug.Log("ControleInicio.GravaEscolha: pontos vale:" + pontos);

        //Salvando

Debug.Log("Save:Salvando dados do minigame1...");

string filePath = Application.streamingAssetsPath;
        filePath += "/mg1.csv";

        string delimiter = ";";

		//Body
		string[][] output = new string[][] {new string[] { timestamp, nivel, fase, alim_mg, alim_np, alim_gn, acertou, t_resposta, pontos }};
		
		int length = output.GetLength(0);
		Debug.Log ("Save:Length vale:" + length.ToString());

        StringBuilder sb = new StringBuilder();

        for (int index = 0; index < length; index++)
            sb.AppendLine(string.Join(delimiter, output[index]));

        File.AppendAllText(filePath, sb.ToString());
    }
}
