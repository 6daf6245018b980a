/*
 * Water bottle pickup that destroys itself 15 seconds after Start, or on its first collision with
 * an object tagged Player.
 */
using UnityEngine;

public class Agua : MonoBehaviour {

    public GameObject agua;
    public float timeLeft;

	// Use this for initialization
	void Start () {
       timeLeft = 15;
	}
	
	// Update is called once per frame
	void Update () {
        timeLeft -= Time.deltaTime;
        if (timeLeft < 0) {
            Destroy(this.gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D colisor) {
        if (colisor.gameObject.tag == "Player") {
            Destroy(this.gameObject);
        }
    }
}
