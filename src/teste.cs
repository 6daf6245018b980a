/*
 * Declares a component named teste whose Start and Update are empty.
 */
using UnityEngine;

public class teste : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
