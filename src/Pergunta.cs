/*
 * Keeps a label showing the fixed question about the processing level of the displayed food.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pergunta : MonoBehaviour {
	public Text text; //the text that shows the question stem

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Set again every frame, so any other text written to this label is replaced on the next
		// frame.
		text.text = "Em que nível de processamento se encontra este alimento?";
	}
}
