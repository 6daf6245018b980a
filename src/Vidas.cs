/*
 * Shows a life indicator through a GUITexture, stepping through vidaAtual one image per lost life.
 */
using UnityEngine;

public class Vidas : MonoBehaviour {
    public Texture2D[] vidaAtual;
    public int vidas;
    public int contador;

    // Use this for initialization
    void Start() {
        GetComponent<GUITexture>().texture = vidaAtual[0];
        vidas = vidaAtual.Length;
        contador = 0;
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// With three textures, the first two calls return true and show images 1 and 2; later calls
    /// return false once the last image is shown.
    /// </summary>
    public bool ExcluirVida()
    {
        if (vidas < 0)
            return false;
        else
        {
            if (contador < vidas-1)
            {
                contador++;
                GetComponent<GUITexture>().texture = vidaAtual[contador];
                return true;
            }
            else
                return false;
        }
    }
}
