/*
 * Drives a single question. OnEnable copies the manager's current question into the texts and
 * images and resets feedback to -1. Update counts the timer down and sets feedback to 0 or 1 from
 * the buttons or arrow keys, or to 2 when 0.5 s or less remains. The manager polls that value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelaPergunta : MonoBehaviour {

    public GameObject GOGerenciador2;
    public GerenciadorMG2 Gerenciador2;
	public Log log;

    public RowPergunta infoAtual;

	public Text textoPergunta;
    public Text cronometro;
    public Text alimento1;
    public Text alimento2;
    public Text txtPontuacao;

    public Image imagem1;
    public Image imagem2;
	public Image imgCronometro;

    public Button btn1;
    public Button btn2;

	public int feedback;

    public float tempo;
    public float maxTempo;
 
    void OnEnable () {

		imgCronometro.fillAmount = 1f;

        this.Gerenciador2 = GOGerenciador2.GetComponent<GerenciadorMG2>();
		log = GOGerenciador2.GetComponent<Log>();
		setAll();

		// Reset after setAll, so the manager sees -1 until this question gets an answer.
		feedback = -1;

        btn1.onClick.AddListener(btn1Click);
        btn2.onClick.AddListener(btn2Click);
    }

	void setAll(){


		infoAtual = this.Gerenciador2.infoAtual;
        textoPergunta.text = infoAtual.textoPergunta;
        tempo = infoAtual.tempo;
		maxTempo = infoAtual.tempo;
        alimento1.text = infoAtual.textoAlimento1;
        alimento2.text = infoAtual.textoAlimento2;
        imagem1.sprite = infoAtual.imagem1;
        imagem2.sprite = infoAtual.imagem2;
        txtPontuacao.text = log.pontuacao.ToString();

	}

	void btn1Click(){
		feedback = 0;
	}
	void btn2Click(){
		feedback = 1;
    }

 	void Update () {

		tempo -= Time.deltaTime;
		cronometro.text = ((int)tempo).ToString();
    	// The ring empties one second early and is clamped at 0 below 1 s. For example, with
    	// maxTempo 20 and 10.5 s left it shows 9.5 / 19 = 0.5.
    	imgCronometro.fillAmount = Mathf.Max((tempo-1f) / (maxTempo-1f), 0);

		if (Input.GetKeyDown("left"))
		{
			feedback = 0;
		}else if(Input.GetKeyDown("right")){
			feedback = 1;
		}

        // Checked last, so a timeout overrides any press in the same frame.
        if (tempo <= 0.5){
            feedback = 2;
        }
    }

 }
