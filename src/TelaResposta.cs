/*
 * Fills an answer feedback panel each time the object is enabled, then raises the public sairTela
 * flag when the panel should close. OnEnable takes the GerenciadorMG2 and Log components from
 * GOGerenciador2 and reads the manager's estadoAtual. setAll uses that state and the manager's
 * current question row to set texts, sprites, colours and the score. Update counts down the
 * question's tempo and sets sairTela when the time runs out or Space or Return is pressed. The
 * continue button sets it too. The flag is cleared only on enable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TelaResposta : MonoBehaviour {

    public GameObject GOGerenciador2;
    public GerenciadorMG2 Gerenciador2;
    public Log log;
    // informacoes da pergunta atual
    public RowPergunta infoAtual;
    public Button buttonProsseguir;

    // booleano parar sair da tela de resposta
    public bool sairTela;

    public Text txtInfo;
    public Text txtTitulo;
    public Text txtPontos;
    public Text txtPontuacao;
    public Image[] imgCarinhas;
    public Text txtAlimento1;
    public Text txtAlimento2;
    public Image[] imgPersonagens;
    public Image imgAlimento1;
    public Image imgAlimento2;
    public Image imgPergaminho;

    public Outline outlineTitulo;

    private string feedbackResposta;
    public float time;

    // Use this for initialization
    void OnEnable() {
        // Cleared first so that a flag left true from the last showing does not close the panel at
        // once.
        sairTela = false;
        this.Gerenciador2 = GOGerenciador2.GetComponent<GerenciadorMG2>();
        log = GOGerenciador2.GetComponent<Log>();
        outlineTitulo = txtTitulo.GetComponent<Outline>();
        // setAll compares this text with "correto" and "tempoEsgotou"; any other value is shown as
        // a wrong answer.
        feedbackResposta = this.Gerenciador2.estadoAtual;

        setAll();

        buttonProsseguir.onClick.AddListener(exit);
    }

    // atualizar caixa de resposta
    void setAll() {

        infoAtual = this.Gerenciador2.infoAtual;

        // Index 0 of both image arrays is shown only for a correct answer, and index 1 for every
        // other state.
        if (feedbackResposta == "correto") {

            txtInfo.text = "Muito bem!\n" + infoAtual.textoResposta;
            txtPontos.text = "+7";
            imgCarinhas[0].enabled = true;
            imgPersonagens[0].enabled = true;

            imgCarinhas[1].enabled = false;
            imgPersonagens[1].enabled = false;

            txtTitulo.text = "Resposta correta";
            outlineTitulo.effectColor = Color.green;
            imgPergaminho.color = new Color32(108, 204, 121, 255);
        }
        else {

            imgCarinhas[0].enabled = false;
            imgPersonagens[0].enabled = false;

            imgCarinhas[1].enabled = true;
            imgPersonagens[1].enabled = true;

            if (feedbackResposta == "tempoEsgotou") {
                // A timeout shows a fixed message and does not use the question's textoResposta.
                txtPontos.text = "-5";

                txtInfo.text = "Ops!\nO tempo acabou, não deixe isso acontecer!";

                txtTitulo.text = "Tempo esgotado!";
            }
            else {
                txtPontos.text = "-3";
                txtInfo.text = "Ops!\n" + infoAtual.textoResposta;
                txtTitulo.text = "Resposta Incorreta";
            }
            outlineTitulo.effectColor = Color.red;
            imgPergaminho.color = new Color32(191, 117, 117, 255);
        }
        // The countdown restarts from this question's own tempo each time the panel is shown.
        time = infoAtual.tempo;

        txtAlimento1.text = infoAtual.textoAlimento1;
        txtAlimento2.text = infoAtual.textoAlimento2;
        imgAlimento1.sprite = infoAtual.imagem1;
        imgAlimento2.sprite = infoAtual.imagem2;
        // The total comes from Log.pontuacao; the +7, -5 and -3 labels above are fixed per branch
        // and are not added here.
        txtPontuacao.text = log.pontuacao.ToString();
    }

    // Update is called once per frame
    void Update() {

        Debug.Log(sairTela.ToString());

        time -= Time.deltaTime;
        // Once time reaches zero it keeps falling, so sairTela is set again on every later frame.
        if (time <= 0) {
            sairTela = true;
        }

        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return)) {
            sairTela = true;
        }
    }

    void exit() {
        sairTela = true;
    }


}
