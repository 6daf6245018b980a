/*
 * End-of-stage screen. OnEnable saves the log and hides the platform objects and both panels.
 * Start decides pass or fail from log.passouFase, fills the performance text and the inventory
 * panel, and saves again. Update shows the inventory panel until its button is pressed, then the
 * performance panel. That panel's button loads minigame2 on a pass or reloads plat1 on a fail.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlatFeedBackControl : MonoBehaviour {

    public GameObject GOInventario;
    public GameObject GODesempenho;
    public GameObject GOObjetosPlataforma;

    public Player1 player;
    public LogPlat1 log;
    public bool passouFase;

    public Text infotxt;
    public bool sairTelaDesempenho;

    public int Nivel;
    public int contIn;
    public int contPro;
    public int contUltra;

    public float Kcal;
    public float Hidra;
    public float PA;
    public float Glic;
    public int pontuacao;

    public Button botaoSairDesempenho;

    public int miniGame;

    public string[] fase = { "a primeira fase", "a segunda fase", "a terceira fase", "a quarta fase", "o jogo" };

    public Image[] personagen;
    public Text txtTitulo;
    public Button botaoSairInv;
    public bool sairTelaInventario;

    public string[] nivel = { "Básico", "Intermediário", "Avançado" };

    public gameData dados;

    void Awake() {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }

    void OnEnable() {

        // OnEnable runs before Start, so on the first activation the log is appended twice.
        log.saveToFile();
        GOObjetosPlataforma.SetActive(false);
        this.GODesempenho.SetActive(false);
        this.GOInventario.SetActive(false);
    }

    // Use this for initialization
    void Start() {

        // Only 0 counts as failing, so -1 (still running) is treated as passed.
        passouFase = (log.passouFase == 0) ? false : true;
        this.initTelaDesempenho();
        this.initTelaInventario();

        log.saveToFile();

    }

    void initTelaDesempenho() {
        LogPlatRow l;

        if(log.logList.Count == 0) {
            // With no catches logged, a row is built with zero counts, the saved total score, the
            // current meters and the timer.
            l = new LogPlatRow(string.Empty, 0, 0, 0, 0, 0, dados.geral.pontuacao, log.medidores, log.cronometro);
        }
        else {
            l = log.logList[log.logList.Count - 1];
        }
        botaoSairDesempenho.onClick.AddListener(exitTelaDesempenho);

        string texto = string.Empty;

        // The level is 1-based: level 1 shows "Básico", and values outside 1 to 3 index past the
        // array.
        texto += "Nível: " + nivel[dados.geral.nivel - 1] + "\n";

        texto += "Quantidade de Alimentos coletados\n";
        texto += "    -In Natura: " + l.Qin.ToString() + "\n";
        texto += "    -Processado: " + l.Qpro.ToString() + "\n";
        texto += "    -Ultraprocessado: " + l.Qultra.ToString() + "\n\n";

        texto += "Medidores\n";
        // miniGame limits the meters shown: 1 shows Kcal and Hidra, 2 adds PA, 3 adds Glic, and 0
        // shows none.
        if (miniGame >= 1) {
            texto += "   -Kcal " + l.medidores[0].ToString("0") + "\n";
            texto += "   -Hidra " + l.medidores[1].ToString("0") + "\n";
        }
        if (miniGame >= 2) {
            texto += "   -PA " + l.medidores[2].ToString("0") + "\n";
        }
        if (miniGame >= 3) {
            texto += "   -Glic " + l.medidores[3].ToString("0") + "\n";
        }
        texto += "\n";

        texto += "Pontuação: " + l.pontuacao.ToString() + "\n";

        texto += "Cronometro: " + ((int)log.cronometro).ToString() + "\n";

        infotxt.text = texto;
    }

    void initTelaInventario() {

        botaoSairInv.onClick.AddListener(exitTelaInventario);

        if (passouFase) {
            personagen[0].enabled = true;
            personagen[1].enabled = false;


            // The phase is 1-based: phase 1 shows "a primeira fase" and phase 5 shows "o jogo".
            txtTitulo.text = "Parabéns!\n Você concluiu " + fase[dados.geral.fase-1];
        }
        else {
            personagen[0].enabled = false;
            personagen[1].enabled = true;

            txtTitulo.text = "Ops!\nVocê não conseguiu passar para próxima fase";
        }
    }

    // Update is called once per frame
    void Update() {
        // The activeInHierarchy checks make each switch happen once, not on every frame.
        if (sairTelaInventario == false && this.GOInventario.activeInHierarchy == false)
        {

            this.GODesempenho.SetActive(false);
            this.GOInventario.SetActive(true);
        }
        else if(sairTelaInventario == true && this.GODesempenho.activeInHierarchy == false)
        {
            this.GOInventario.SetActive(false);
            this.GODesempenho.SetActive(true);

           
        }
    }

    void exitTelaInventario()
    {
        sairTelaInventario = true;
    }

    void exitTelaDesempenho()
    {
        sairTelaDesempenho = true;
        if (passouFase) {
            // Only a pass copies the log's score into GameData before loading minigame2; a fail
            // reloads plat1 and leaves the stored score as it was.
            dados.geral.pontuacao = log.pontuacao;
            SceneManager.LoadScene("minigame2");
        }
        else {
            SceneManager.LoadScene("plat1");
        }

    }
}
