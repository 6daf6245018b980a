/*
 * Toggles mute on this object's AudioSource and swaps the button sprite to match: ligado while
 * sound plays, desligado while muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlaSom : MonoBehaviour {

    public Button botao;
    public Sprite desligado;
    public Sprite ligado;

    public AudioSource teste;
    // Use this for initialization
    void Start () {

        // Assigned only here, so testa_som relies on Start having run first.
        teste = GetComponent<AudioSource>();
        
        }
	
	// Update is called once per frame
	void Update () {

    }

    public void testa_som()
    { 

        // Does nothing while Space is held down.
        if (Input.GetKey(KeyCode.Space))
            return;

        Debug.Log("ControlaSom:testa_som()");

        if (teste.mute)
        {
            
            teste.mute = false;

            botao.image.sprite = ligado;

            Debug.Log("ControlaSom:liguei");
           }
        else
        {

            teste.mute = true;

            botao.image.sprite = desligado;

            Debug.Log("ControlaSom:Desliguei");
        }

    }
}
