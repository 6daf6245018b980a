/*
 * Drives the correct-answer screen. On Start it records a hit and adds seven points in Score,
 * shows the foods left, and loads the food's sprite by item number. Each frame it rebuilds the
 * congratulation text for Gerenciador's current item. When Space is held or the timer runs out, it
 * advances. On the last food it saves the session into gameData and opens the inventory screen;
 * otherwise it increments the index and opens TelaInicio, destroying this screen either way.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class ControleAcerto : MonoBehaviour
{

    public Gerenciador gerenciador;

    public GameObject TelaInicio;

    public GameObject TelaChave;

    public GameObject TelaFalhouMg1;
    public GameObject TelaFeedMg1;
    public GameObject telaInventario;


    public Score score;

    public GameObject tela;

    public int indice;

    public int item;

    public int ciclo_atual;

    public int contador_alimentos;

    public float acertos;

    public UnityEngine.UI.Slider slider;
    
    public UnityEngine.UI.Text descricao_alimento;
    public UnityEngine.UI.Text texto_resposta;

    public UnityEngine.UI.Text pontos;

    public UnityEngine.UI.Text numero_alimentos;

    public string nome_alimento;
    public string processamento;

    public string ciclo;
    public string max_alim;
    public string taxa_pop_pouca;
    public string taxa_pop_media;
    public string taxa_pop_alta;
    public string max_cron;

    public Sprite sprite_alimento;
    public GameObject alimento;
    public string string_alimento;


    public gameData dados;

    public float timeLeft = 10f;

    public void Awake()
    {

        // Needs an object named GameData carrying gameData; otherwise Find returns null and this
        // throws.
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }
    // Use this for initialization
    void Start()
    {


        gerenciador = FindObjectOfType<Gerenciador>();
        score = FindObjectOfType<Score>();

        ciclo = gerenciador.ciclo;
        taxa_pop_pouca = gerenciador.taxa_in;
        taxa_pop_media = gerenciador.taxa_pro;
        taxa_pop_alta = gerenciador.taxa_ultra;

		max_alim =  gerenciador.max_alim;
		max_cron =  gerenciador.max_cron;

        ciclo_atual =  gerenciador.ciclo_atual;

        pontos.text = score.GetPonto().ToString();

        Debug.Log("ControleAcerto:O score vale: " + pontos.text);

        // Each instantiation of this screen counts exactly one hit, because this runs once in
        // Start.
        score.IncAcertos();
        acertos = score.acertos;
        Debug.Log("ControleAcerto:O número de acertos vale: " + acertos.ToString());

        slider.value = score.GetChaveSlider();

        Debug.Log("ControleAcerto:O slider vale: " + slider.value.ToString());

        indice = gerenciador.GetIndexNumber();
        Debug.Log("ControleAcerto:Pegou o índice: " + indice.ToString());

        max_alim = gerenciador.max_alim;
        Debug.Log("ControleAcerto:Pegou o max_alim: " + max_alim);

        item = gerenciador.GetItemNumberByIndex(indice);
        Debug.Log("ControleAcerto:Pegou o ítem: " + item.ToString());


        // Foods left including the current one: max_alim "10" with indice 3 gives 7, covering
        // indices 3 to 9.
        contador_alimentos = int.Parse(max_alim) - indice;
        numero_alimentos.text = contador_alimentos.ToString();

        // pontos first showed the score before this bonus and is refreshed just below.
        score.SomaPonto(7);
        pontos.text = score.GetPonto().ToString();

        Debug.Log("ControleAcerto:O score decrementado vale: " + pontos.text);

        string_alimento = item.ToString();
        // Sprites are looked up in Resources by item number, so item 12 loads the asset named
        // "12"; if none exists the renderer gets null.
        sprite_alimento = Resources.Load<Sprite>(string_alimento);
        alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;
    }

    // Update is called once per frame
    void Update()
    {

        // Index and item are reread every frame, so the text follows Gerenciador's current index.
        indice = gerenciador.GetIndexNumber();
        Debug.Log("ControleAcerto:Pegou o índice " + indice.ToString());

        max_alim = gerenciador.max_alim;
        item = gerenciador.GetItemNumberByIndex(indice);
        Debug.Log("ControleAcerto:Pegou o ítem: " + item.ToString());
        descricao_alimento.text = gerenciador.GetNomeByItem(item);
        Debug.Log("ControleAcerto:Pegou o nome: " + descricao_alimento.text);

        processamento = gerenciador.GetProcessamento(item);
        nome_alimento = gerenciador.GetNomeByItem(item);
        Debug.Log("ControleAcerto:O indice do alimento é " + indice.ToString() + ", o nome é " + nome_alimento + " e o processamento do alimento é " + processamento);

        texto_resposta.text = "Parabéns!!!. O alimento " + nome_alimento + " é " + processamento + "!!!";

        // Runs before the timer check, so holding Space advances before the countdown is updated
        // this frame.
        PegaEspaco();

        timeLeft -= Time.deltaTime;


        // Fires once timeLeft is at or below 0.5, because Round sends 0.5 to 0; starting from 10
        // that is about 9.5 seconds.
        if (Mathf.Round(timeLeft) < 0.1f)
        {
            Debug.Log("ControleAcerto: Acabou o tempo!");

            indice = gerenciador.GetIndexNumber();
            Debug.Log("ControleAcerto:O valor do indice antes do incremento é:" + indice.ToString());
            // The last food has index max_alim minus one, e.g. 9 of "10"; reaching it ends the
            // round instead of advancing.
            if (indice >= int.Parse(max_alim) - 1)
            {

				// The fields are set on telaInventario's component before CarregaTela instantiates
				// it, so the new copy starts with these values.
				TelaInventario telaFeed = telaInventario.GetComponent<TelaInventario>();

				if (score.isChave) {
					Debug.Log ("ControleAcerto:Conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString () + " de eficiência.");
					telaFeed.passouFase = true;
				} else {
					Debug.Log ("ControleAcerto:Não conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString () + " de eficiência.");
					telaFeed.passouFase = false;
				}
                // aramzena na classe gameData as informações finais.	
                dados.setGeral(dados.geral.id, dados.geral.nome, score.GetPonto(), 1, score.ciclo_atual, score.GetTempoNaoUtilizado(), score.GetVelocidade());
                // Saves Gerenciador's lists. The setGeral call just above keeps id and nome,
                // stores fase 1 and nivel from score.ciclo_atual, and fills forca and velocidade
                // from unused time and speed.
                dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());
				// Gives the inventory screen a fresh ten-second countdown.
				telaFeed.timeLeft = 10f; 
				CarregaTela(telaInventario);



            }
            else
            {
                indice = gerenciador.GetIndexNumber();
                Debug.Log("ControleAcerto.PegaEspaco:O valor do indice antes do incremento é:" + indice.ToString());
                // Increments first, then rereads the index, so TelaInicio starts on the next food.
                gerenciador.IncrementaIndexNumber();
                indice = gerenciador.GetIndexNumber();
                Debug.Log("ControleAcerto.PegaEspaco:O valor do indice depois do incremento é:" + indice.ToString());
                CarregaTela(TelaInicio);
            }




        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the rest of the current Update still runs
    /// before this screen disappears.
    /// </summary>
    public GameObject CarregaTela(GameObject nome)
    {

        Destroy(gameObject);

        tela = Instantiate(nome);

        return tela;

    }

    /// <summary>
    /// Keeps the new instance in tela and returns it.
    /// </summary>
    public GameObject CriaTela(GameObject nome)
    {


        tela = Instantiate(nome);

        return tela;

    }

    public bool DestroiTela(GameObject nome)
    {


        Destroy(nome);

        return true;
    }

    // usado no botão de mudança da tela de abertura para a tela do alimento
    public void Continua()
    {

        // Uses the indice last read in Update. On the last food it ends the countdown, so the next
        // Update saves the data and shows the inventory screen, as the timer does.
        if (indice >= int.Parse(max_alim) - 1)

        {

            timeLeft = 0f;

        }
        else
        {

            indice = gerenciador.GetIndexNumber();
            Debug.Log("ControleAcerto.Continua:O valor do indice antes do incremento é:" + indice.ToString());
            gerenciador.IncrementaIndexNumber();
            indice = gerenciador.GetIndexNumber();
            Debug.Log("ControleAcerto.Continua:O valor do indice depois do incremento é:" + indice.ToString());

            CarregaTela(TelaInicio);
        }

    }

    public void PegaEspaco()
    {

        // GetKey stays true on every frame while Space is held, not only on the press.
        if (Input.GetKey(KeyCode.Space))
        {
            Debug.Log("ControleAcerto.PegaEspaco: apertou espaco");

            if (indice >= int.Parse(max_alim) - 1)
            {


				TelaInventario telaFeed = telaInventario.GetComponent<TelaInventario>();


                if (score.isChave){
					Debug.Log ("ControleAcerto:Conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString () + " de eficiência.");
					telaFeed.passouFase = true;
                }else{
				    Debug.Log ("ControleAcerto:Não conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString () + " de eficiência.");
					telaFeed.passouFase = false;
                }
            // aramzena na classe gameData as informações finais.	
                dados.setGeral(dados.geral.id, dados.geral.nome, score.GetPonto(), 1, score.ciclo_atual, score.GetTempoNaoUtilizado(), score.GetVelocidade());
                dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());

				telaFeed.timeLeft = 10f; 
				CarregaTela(telaInventario);



            }
            else
            {

                indice = gerenciador.GetIndexNumber();
                Debug.Log("ControleAcerto.PegaEspaco:O valor do indice antes do incremento é:" + indice.ToString());
                gerenciador.IncrementaIndexNumber();
                indice = gerenciador.GetIndexNumber();
                Debug.Log("ControleAcerto.PegaEspaco:O valor do indice depois do incremento é:" + indice.ToString());

                CarregaTela(TelaInicio);
            }
        }
    }




}
