/*
 * Counts timeLeft down every frame and loads the scene named plataforma1 once the rounded
 * remaining time drops below 1 second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TelaChave:MonoBehaviour
{

	public Gerenciador gerenciador;
	public Score score;
	public GameObject tela;
	public float timeLeft = 10f;

	void Start()
	{
	}
    
	void Update()
	{
		timeLeft -= Time.deltaTime;

		if (Mathf.Round(timeLeft)<1) {
			Debug.Log("TelaChave: Acabou o tempo!");
			SceneManager.LoadScene("plataforma1");
		}
	}
}
