/*
 * Connects a restart button so that clicking it loads the minigame2 scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Reiniciar : MonoBehaviour {

	public Button reiniciar;

	// Use this for initialization
	void Start () {
	
		// The listener is added once in Start, so reiniciar must be assigned before the scene runs
		// or this line throws.
		Button btn = reiniciar.GetComponent<Button> ();
		btn.onClick.AddListener (TaskonClick);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Loads the minigame2 scene when the Button is clicked
	void TaskonClick(){

		SceneManager.LoadScene("minigame2");
	}
}
