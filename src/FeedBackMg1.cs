/*
 * Shows the results screen at the end of the first minigame. Start reads the cycle settings from
 * Gerenciador and the results from Score, fills every label, and sets the next stage's starting
 * speed and jump on Score. Awake must run first so that the gameData link exists. Each frame,
 * Update checks for the space bar. If Score.isChave is set, it saves the player's totals and food
 * lists to gameData and loads "plat1"; otherwise it loads "menu" without saving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FeedBackMg1 : MonoBehaviour
{
    public GameObject tela;
    private Gerenciador gerenciador;
    private Score score;
    public GameObject maincameramg1;
    public float timeLeft;


    public Text nivel;
    public string max_alim;
    public string taxa_pop_pouca;
    public string taxa_pop_media;
    public string taxa_pop_alta;
    public string max_cron;
    public int ciclo_atual;
    public Text total_alimentos;
    public Text total_acertos;
    public Text total_erros;
    public Text total_tempo;
    public Text tempo_utilizado;
    public Text inventario;
    public Text pontos;
    public Text bonus;
    public Text total_pontos;
    public Text velocidade_inicial;
    public Text pulo_inicial;

    public bool isSpaceKey;
    public gameData dados;


    // Use this for initialization
    void Awake()
    {
        // Awake runs before any Start, so dados is set before Start and before PegaEspaco reads
        // dados.geral.
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }

    void Start()
    {
        isSpaceKey = false;
        timeLeft = 10.0f;

        score = FindObjectOfType<Score>();
        // Score and Gerenciador are found by type; FindObjectOfType returns null when there is
        // none, and the reads below would then throw.
        gerenciador = FindObjectOfType<Gerenciador>();

        //Abaixo encontra a camera atual usada, e guarda os dados, para posteriormente destruí-la!!!!!!! IMPORTANTE!!!!!!
        maincameramg1 = GameObject.FindWithTag("MainCamera");

        taxa_pop_pouca = gerenciador.taxa_in;
        taxa_pop_media = gerenciador.taxa_pro;
        taxa_pop_alta = gerenciador.taxa_ultra;
        max_alim = gerenciador.max_alim;
        max_cron = gerenciador.max_cron;

        //Cálculos para a matrícula:
        ciclo_atual = gerenciador.ciclo_atual;
        Debug.Log("FeedBackMg1: O ciclo_atual vale: " + ciclo_atual);

        nivel.text = "Nível: " + score.GetNivel();
        Debug.Log("FeedBackMg1: O nível vale: " + nivel.text);

        //O usuário tem de acertar os alimentos para ganhar o pulo no Minigame Nv1
        //Apenas haverá "game over" caso ele chegue há max_alim
        //Caso ele chegue a max_alim sem ter conseguido passar para o Mg2, então o jogo recomeça'

        total_erros.text = "Total de Erros: " + score.erros.ToString();
        Debug.Log("FeedBackMg1: O total de erros vale: " + total_erros.text);
        total_tempo.text = "Total de Tempo: " + score.tempo_total_maximo.ToString() + " s.";
        Debug.Log("FeedBackMg1: O total dos tempos vale: " + total_tempo.text);
        // Seconds used are rounded up, so 12.1 s shows as 13 s.
        tempo_utilizado.text = "Tempo Utilizado: " + Mathf.CeilToInt(score.GetTempoUtilizado()).ToString() + " s.";
        Debug.Log("FeedBackMg1: O total de erros vale: " + tempo_utilizado.text);
        inventario.text = "Inventario: " + score.GetInventario();
        Debug.Log("FeedBackMg1: O Inventario vale: " + inventario.text);
        pontos.text = "Pontos: " + (score.GetPonto()).ToString();
        Debug.Log("FeedBackMg1: Pontos vale: " + pontos.text);
        // The bonus is granted only when every food item was answered correctly; otherwise
        // AddBonus is not called and the text shows 0.
        if (score.acertos == score.max_alimentos)
        {
            score.AddBonus();
            bonus.text = "Bonus: " + score.bonus.ToString();
        }
        else
        { bonus.text = "Bonus: 0"; }
        Debug.Log("FeedBackMg1: Bonus vale: " + bonus.text);
        // Points are read again after AddBonus, so anything it adds shows in total_pontos but not
        // in pontos above.
        total_pontos.text = "Total Pontos: " + (score.GetPonto()).ToString();
        Debug.Log("FeedBackMg1: O total de Pontos vale: " + total_pontos.text);
        //Velocidade Inicial
        score.SetVelocidade(score.acertos);
        velocidade_inicial.text = "Acertou " + score.acertos + " perguntas, sua velocidade máxima é " + score.GetVelocidade().ToString() + ".";
        Debug.Log("FeedBackMg1: O total de erros vale: " + velocidade_inicial.text);
        //Pulo Inicial
        score.GetTempoNaoUtilizado();
        // Unused time is rounded up before it becomes the jump; for example, 3.2 s gives
        // SetPulo(4).
        score.SetPulo(Mathf.CeilToInt(score.GetTempoNaoUtilizado()));
        pulo_inicial.text = "Economizou " + Mathf.CeilToInt(score.GetTempoNaoUtilizado()) + " segundos, seu pulo máximo é " + score.GetPulo().ToString() + ".";
        Debug.Log("FeedBackMg1: O total de erros vale: " + pulo_inicial.text);

    }

    // Update is called once per frame
    public void Update()
    {
        //Mantido o PegaEspaco para retirar o feedback do Mg1
        PegaEspaco();
    }


    /// <summary>
    /// Returns the instantiated copy, also kept in tela. Destroy only takes effect at the end of
    /// the frame, so the instantiation still runs.
    /// </summary>
    public GameObject CarregaTela(GameObject nome)
    {
        Destroy(gameObject); //destroi a Thummer por que a camera vai ser destruida (camera filha)
        tela = Instantiate(nome);
        return tela;
    }

    public void CarregaCena(string cena)
    {
        Destroy(maincameramg1);
        SceneManager.LoadScene(cena);
    }

    public void PegaEspaco()
    {
        // GetKey is true on every frame the key is held, but this object is destroyed at the end
        // of this frame, so one press saves and loads only once.
        if (Input.GetKey(KeyCode.Space))
        {
            isSpaceKey = true;
            Debug.Log("FeedbackMg1.PegaEspaco: apertou espaco");

            // The isChave flag on Score decides the outcome: save and go to plat1 on success, or
            // go to the menu without saving.
            if (score.isChave)
            {
                Debug.Log("FeedbackMg1:Conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString() + " de eficiência.");

                //Grava as informações apenas do jogador que Passou o Minigame!
                dados.setGeral(dados.geral.id, dados.geral.nome, score.GetPonto(), 1, score.ciclo_atual, score.GetTempoNaoUtilizado(), score.GetVelocidade());
                // Saves the food numbers Gerenciador drew for each processing level when it
                // generated the round.
                dados.setListaAlimentos(gerenciador.GetListaAlimentosIn(), gerenciador.GetListaAlimentosPro(), gerenciador.GetListaItensUltra());

                Destroy(maincameramg1);
                Destroy(gameObject);
                CarregaCena("plat1");


            }
            else
            {
                Debug.Log("FeedbackMg1:Não conseguiu o item mágico deste minigame com: " + score.chave_slider.ToString() + " de eficiência.");
                Destroy(maincameramg1);
                Destroy(gameObject);
                CarregaCena("menu");
            }

        }
    }
}
