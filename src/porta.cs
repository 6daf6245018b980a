/*
 * Each frame copies condicaoPorta from p1 into aberta, overwriting other writes, and shows GOChave
 * only while it is true.
 */
using UnityEngine;

public class porta : MonoBehaviour {

    public bool aberta;
    public GameObject GOChave;
    public Player1 p1;

    private void Update()
    {
        aberta = p1.condicaoPorta;

        if (aberta && !GOChave.activeInHierarchy)
        {
            GOChave.SetActive(true);
        }else if (!aberta && GOChave.activeInHierarchy)
        {
            GOChave.SetActive(false);
        }
            
    }
}
