/*
 * Logs a message whenever this object's 2D collision involves an object tagged "Enemy".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TesteAqui : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D coll){
        // The tag match is exact and case-sensitive, and other tags are ignored.
        if( coll.gameObject.tag == "Enemy"){
            Debug.Log("Sim, funciona!!!");
        }
    }
}
