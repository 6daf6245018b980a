/*
 * Keeps a UI slider in step with the player's correct answers. Its range is set once from the
 * manager's food limit, and its value is read from the log every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class ControleSlider : MonoBehaviour {

    public Slider mySlider;
    public Log log;
	public GameObject GOGerenciador;
	public GerenciadorMG2 Gerenciador;
    // Use this for initialization
    void Start () {
		this.Gerenciador = GOGerenciador.GetComponent<GerenciadorMG2>();
        log = GOGerenciador.GetComponent<Log>();
		mySlider.maxValue = this.Gerenciador.max_alim;
        mySlider.value = 0;
        mySlider.minValue = 0;
    }
	
	// Update is called once per frame
	void Update () {

        mySlider.value = log.totalAcertos;

    }
}
