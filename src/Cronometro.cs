/*
 * Counts timeLeft down from 30 and shows it rounded. It keeps counting below zero and logs every
 * frame once timeLeft is under 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cronometro : MonoBehaviour {

    public Text contador;
    public float timeLeft = 30.0f;

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update() {
        timeLeft -= Time.deltaTime;
        contador.text = (Mathf.Round(timeLeft)).ToString();
        if (Mathf.Round(timeLeft) < 0.1f)
            Debug.Log("Cronometro: Acabou o tempo!");
    }

}
