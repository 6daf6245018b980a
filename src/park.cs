/*
 * Waits on a screen until space is pressed, then destroys itself and loads the menu scene.
 * CarregaTela can instead replace this object with another screen prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class park : MonoBehaviour {

	// Use this for initialization
	public GameObject tela;

	void Start () {
		isSpaceKey = false;
	}

	public bool isSpaceKey;

	// Update is called once per frame
	public void Update () {
		PegaEspaco ();
	}

	/*Destroi o objeto que contem o script e cria um novo objeto com a tela apropriada 
	Ex:CarregaTela(telaNarrativa); */

	public GameObject CarregaTela(GameObject nome) {
		
		// Destroy takes effect at the end of the frame, so the new screen is still created and
		// returned.
		Destroy (gameObject);
		tela = Instantiate (nome) as GameObject;
		return tela;
	}


	//Destroi o objeto que contem o script e carrega nova cena
	public void CarregaCena(string cena)
	{
		// Destroying first keeps this object from surviving into the loaded scene.
		Destroy (gameObject);
		SceneManager.LoadScene(cena);
	} 



	public void PegaEspaco(){

		// GetKey is true every frame the key is held, and the check runs each frame from Update.
		if (Input.GetKey(KeyCode.Space))
		{
			isSpaceKey = true;
			Debug.Log("Park.PegaEspaco: apertou espaco");
			CarregaCena ("menu");

		}
			
	}
		

}
