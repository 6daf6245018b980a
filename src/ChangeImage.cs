/*
 * When the component wakes, fills alimentos with every Sprite found in the project's Resources
 * folders.
 */
using UnityEngine.UI;
using UnityEngine;

public class ChangeImage : MonoBehaviour {


	public Sprite[] alimentos;

	public GameObject alimento;

	void Awake(){

		alimentos = Resources.LoadAll<Sprite>("");

	}

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
