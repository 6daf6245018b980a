/*
 * Manager of the platform stage, used by Killer. Start records where the player stands when the
 * stage begins. StartGame restarts the stage after a lost life by putting the player back there, and
 * GameOver loads the scene it is given.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GerenciadorPlat1 : MonoBehaviour {

	public int quantidadeColetada;

	private Player1 player;
	private Vector3 posicaoInicial;

	// Use this for initialization
	void Start () {
		player = FindObjectOfType<Player1> ();
		posicaoInicial = player.transform.position;
	}

	public void StartGame () {
		player.transform.position = posicaoInicial;
	}

	public void GameOver (string cena) {
		SceneManager.LoadScene (cena);
	}
}
