/*
 * Waits ten seconds of frame time, then loads the "menu" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FalhouMiniGame1 : MonoBehaviour {
 
    public Gerenciador gerenciador;
    public Score score;
    public GameObject tela;
    public float timeLeft = 10f;
    // Use this for initialization
    void Start () {
 
    }
     
     
    // Update is called once per frame
    void Update () {
         
     timeLeft -= Time.deltaTime;
        // Rounding means this fires when timeLeft drops to about 0.5, not 0.
        if (Mathf.Round(timeLeft) < 1f)
        {
            Debug.Log("TelaChave: Acabou o tempo!");
            SceneManager.LoadScene("menu");
        }
    }
}
