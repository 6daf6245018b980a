/*
 * Makes the camera follow the player, with its y raised by elevacao. Each frame SmoothDamp eases x
 * and y toward the target and keeps the per-axis velocity in velocidade. The camera's own z is
 * kept. F2 toggles mute on this object's AudioSource.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    public Transform player;
    /// <summary>
    /// Holds the SmoothDamp velocity for each axis between frames; both axes start at 0.5.
    /// </summary>
    private Vector2 velocidade;
    public float elevacao;

    public float smooth = 0.5f;

    // Use this for initialization
    void Start ()
    {
       
        this.velocidade = new Vector2(0.5f, 0.5f);
           
    }

    // Update is called once per frame
    void Update ()
    {
        Vector2 position = Vector2.zero;
        position.x = (Mathf.SmoothDamp(transform.position.x, player.position.x, ref velocidade.x, smooth));
        position.y = (Mathf.SmoothDamp(transform.position.y, player.position.y + elevacao, ref velocidade.y, smooth));

        Vector3 newPossition = new Vector3(position.x, position.y, transform.position.z);
        // Slerp clamps t to 0..1, so once Time.time reaches 1 the camera moves straight to the
        // damped position.
        transform.position = Vector3.Slerp(transform.position, newPossition, Time.time);

        if (Input.GetKeyDown(KeyCode.F2)) {

            if(this.gameObject.GetComponent<AudioSource>().mute == true) {
                this.gameObject.GetComponent<AudioSource>().mute = false;
            }
            else {
                this.gameObject.GetComponent<AudioSource>().mute = true;
            }

        }
    }

 


}
