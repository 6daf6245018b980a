/*
 * Trigger zone. When the Player enters, it takes a life from the object tagged Vidas. If
 * ExcluirVida returns true, the stage restarts with the collected count set to zero; otherwise
 * GameOver runs with "GameOver".
 */
using UnityEngine;

public class Killer : MonoBehaviour {


    private Vidas vida;
    private GerenciadorPlat1 gerenciador;

	// Use this for initialization
	void Start () {
        this.gerenciador = FindObjectOfType(typeof(GerenciadorPlat1)) as GerenciadorPlat1;
	}

    void OnTriggerEnter2D(Collider2D colisor) {
        if (colisor.gameObject.tag == "Player") {
            vida = GameObject.FindGameObjectWithTag("Vidas").GetComponent<Vidas>();
            if (vida.ExcluirVida() == true) {
                gerenciador.StartGame(); 
                // Set after StartGame, so the zero replaces whatever StartGame left.
                gerenciador.quantidadeColetada = 0;                 
            }
            else {                

                gerenciador.GameOver("GameOver");
            }
        }
    }
}
