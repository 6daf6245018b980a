/*
 * Blinks a slider's background between two sprites and plays a sound while the slider value is
 * outside -60 to 60. timeLeft starts at one second, and after that VerificaLimites runs every
 * frame while the timer stays below zero.
 */
using UnityEngine;
using UnityEngine.UI;


public class AlertaVu : MonoBehaviour {

    public Sprite cor1;
    public Sprite cor2;
    public string string1;
    public string string2;
    public GameObject fundo;

    public float timeLeft;     
    private float max_time = 1;

    public float valor;
    private float limite_max = 60;
    private float limite_min = -60;

    public Slider slider;

    // Use this for initialization
    void Start () {

        timeLeft = max_time;

        fundo = this.gameObject;
        string1 = "cor1";
        string2 = "cor20";
        cor1 = Resources.Load<Sprite>(string1);
        cor2 = Resources.Load<Sprite>(string2);
        fundo.GetComponent<Image>().overrideSprite = cor1;

        // The slider is searched for upward from this object, so the object has to sit under a
        // Slider.
        slider = gameObject.GetComponentInParent<Slider>();
    }
	
	// Update is called once per frame
	void Update () {
        timeLeft -= Time.deltaTime;

        // Out of range, TrocaCor resets the timer to one second, so the sprite swaps once per
        // second. For example, a value of 75 shows cor2 at 1 s and cor1 at 2 s. In range, the
        // timer stays negative and the check runs every frame.
        if (timeLeft < 0) {
            VerificaLimites();
        }
    }

    public void TrocaCor() {
        // If overrideSprite is neither sprite, nothing swaps and the timer is not reset.
        if(fundo.GetComponent<Image>().overrideSprite == cor2) {
            fundo.GetComponent<Image>().overrideSprite = cor1;
            timeLeft = max_time;
            return;
        }
        if(fundo.GetComponent<Image>().overrideSprite == cor1) {
            fundo.GetComponent<Image>().overrideSprite = cor2;
            timeLeft = max_time;
        }
    }

    public void VerificaLimites() {

        this.valor = slider.value;

        if (valor <= limite_min || valor >= limite_max) {
            TrocaCor();
            fundo.GetComponent<AudioSource>().Play();
        }
        else {
            fundo.GetComponent<Image>().overrideSprite = cor1;
            fundo.GetComponent<AudioSource>().Stop();
        }

    }

}
