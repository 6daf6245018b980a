/*
 * Turns the sprite to face the player: flipX is set while the player's x is greater than this
 * object's x, and cleared otherwise.
 */
using UnityEngine;

public class diabete : MonoBehaviour {

    public Player1 p1;
    public SpriteRenderer mySR;
    
    // Start is called before the first frame update
    void Start()
    {
        mySR = this.gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        float xPlayer = p1.transform.position.x;
        float minhaPosicao = this.gameObject.transform.position.x;

        // Equal x positions count as not flipped.
        if((minhaPosicao - xPlayer) < 0)
        {
            mySR.flipX = true;
        }
        else
        {
            mySR.flipX = false;
        }
    }
}
