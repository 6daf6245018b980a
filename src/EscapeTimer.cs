/*
 * Counts down five seconds in Update, then destroys its own object and spawns a copy of the prefab
 * in tela; CarregaCena separately loads a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;//LoadScene

public class EscapeTimer : MonoBehaviour {

    public float timeLeft;
    public GameObject tela;
    public string cena;
	// Use this for initialization
	void Start () {
        timeLeft = 5f;
	}
	
	// Update is called once per frame
	void Update () {

        timeLeft -= Time.deltaTime;

        // Mathf.Round makes this fire once timeLeft is about half a second or less, since the
        // rounded value is then zero or negative.
        if (Mathf.Round(timeLeft) < 0.1f)
        {
            Debug.Log("EscapeTimer: Acabou o tempo!");
            CarregaTela(tela);
        }
    }

    public GameObject CarregaTela(GameObject nome)
    {
        Destroy(this.gameObject);
       
            tela = Instantiate(nome) as GameObject;
            
        
        return tela;
    }

    public void CarregaCena(string cena)
    {
        SceneManager.LoadScene(cena);
    }
}
