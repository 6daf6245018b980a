/*
 * Instantiates the start screen on Start, then counts timeLeft down each frame. Once the time
 * rounds below 1, it destroys the current screen, instantiates TelaErro in its place and stops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controle : MonoBehaviour {

	public GameObject TelaInicio;

	public GameObject TelaErro;

	public GameObject TelaCerto;

	public GameObject tela;

	public int indice;

	public Gerenciador gerenciador;

   
    public float timeLeft = 10f;

	// Use this for initialization
	void Start () {
		tela = CriaTela (TelaInicio);

		Debug.Log ("Controle: Criada a tela Inicio");
	}
	
	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;

		// Mathf.Round sends 0.5 to 0, so this fires once timeLeft is at or below 0.5; 0.6 still
		// rounds to 1.
		if (Mathf.Round (timeLeft) < 1) {

			Debug.Log ("Controle: Acabou o tempo!");

			DestroiTela (tela);

			tela = TelaErro;

			CriaTela (tela);

			enabled = false;
		}
	}

	public GameObject CriaTela(GameObject nome){


		tela = Instantiate (nome);

		return tela;

	}

	public bool DestroiTela(GameObject  nome){


		Destroy (nome);

		return true;
	}

}
