using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; //LoadScene

public class ControleInicio_25_03_2017 : MonoBehaviour {

	private Gerenciador gerenciador;
    public GameObject TelaErro;
	public GameObject TelaCerto;
	private GameObject tela;
	public int ciclo_atual;
	public int indice;
	public int item;
	public Text descricao_alimento;
	public Text cron;
	public Text alternativaA;
	public Text alternativaB;
	public Text resposta_correta;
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

		//Instancia o controlador
		gerenciador = FindObjectOfType<Gerenciador>();

        //Pega configurações do arquivo
        ciclo = gerenciador.ciclo;
        taxa_pop_pouca = gerenciador.taxa_in;
        taxa_pop_media = gerenciador.taxa_pro;
        taxa_pop_alta = gerenciador.taxa_ultra;
        max_alim = gerenciador.max_alim;
        max_cron = gerenciador.max_cron;
        ciclo_atual = gerenciador.ciclo_atual;
		
        //Pega o item atual
        indice = gerenciador.GetIndexNumber();
        Debug.Log("ControleInicio:Pegou o índice: " + indice.ToString());

        //Para o jogo caso tenha chegado no limite do último ciclo configurado
        if (indice > int.Parse(max_alim))
		{
			SceneManager.LoadScene("GameOver");
		}
	        
        //Pega informação de total de itens na coleção
        max_alim = gerenciador.max_alim;
        Debug.Log("ControleInicio:Pegou o max_alim: " + max_alim);

        //Pega o item correspondente ao índice, o nome do item e o processamento associado            
        processamento = gerenciador.GetProcessamento(gerenciador.GetItemNumberByIndex(indice));

        item = gerenciador.GetItemNumberByIndex(indice);
        Debug.Log("ControleInicio:Pegou o item: " + item.ToString());

        //Mostra o nome do alimento na tela
        descricao_alimento.text = gerenciador.GetNomeByItem(item);

		//Para o jogo caso tenha chegado no limite do último ciclo configurado
		if (indice >= int.Parse(max_alim))
		{
			SceneManager.LoadScene("GameOver");
		}

		//Carrega texto aleatório de processamento a partir do item
		string[] resultado = gerenciador.GeraTextos(item);
		alternativaA.text = (resultado[0] == "A") ? resultado[1] : resultado[2];
		alternativaB.text = (resultado[0] == "A") ? resultado[2] : resultado[1];
	}
	
	// Update is called once per frame
	void Update () {

	   timeLeft -= Time.deltaTime;
	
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
            tela = TelaErro;
            CriaTela(tela);
            Destroy(this.gameObject);
        }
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

	public void BotaoA(){
		Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A");
		if (alternativaA.text == processamento)
		{
			Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é A");
			tela = TelaCerto;
			CriaTela(tela);
			Destroy(this.gameObject);
		}
		else
		{
			Debug.Log("ControleInicio.BotaoA: Botão escolhido foi A e botão correto é B");
			tela = TelaErro;
			CriaTela(tela);
			Destroy(this.gameObject);
		}
	}

	public void BotaoB(){
		Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B");
		if (alternativaB.text == processamento)
		{
			Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é B");
			tela = TelaCerto;
			CriaTela(tela);
			Destroy(this.gameObject);
		}
		else
		{
			Debug.Log("ControleInicio.BotaoB: Botão escolhido foi B e botão correto é A");
			tela = TelaErro;
			CriaTela(tela);
			Destroy(this.gameObject);
		}
	}
}
