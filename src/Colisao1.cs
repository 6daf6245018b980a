/*
 * Sets isCollision to true on its first 2D collision with anything, and nothing here clears it
 * again.
 */
using UnityEngine;

public class Colisao1 : MonoBehaviour {

    public bool isCollision;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D colisor) {
        isCollision = true;
    }




}
