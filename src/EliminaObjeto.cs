/*
 * Logs every 2D collision, and destroys its own object only when the other object is tagged
 * Player.
 */
using UnityEngine;

public class EliminaObjeto : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D colisor) {
        Debug.Log("EliminaObjeto.OnCollisionEnter2D: Colidiu!");
        if (colisor.gameObject.tag == "Player") {
            Destroy(this.gameObject);
        }
    }
}
