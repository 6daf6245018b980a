using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TelaInventario : MonoBehaviour
{
    public List<GameObject> itensMagicos;
    public List<SpriteRenderer> imgBloqueado, personagem;
    public bool passouFase;
    public Text txtInfo, txtBotao;
    /// <summary>
    /// Indexed by the zero-based phase, so the phase number must fall between 1 and 5.
    /// </summary>
    private string[] nomeItens = new string[] { "chave", "mapa", "pó mágico", "poção", "cajado" };
    private int fase;
    public gameData dados;
    public bool sairTela;
    public Button botaoSair;
    public float timeLeft;
    public List<GameObject> proximaTela;

    private void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }

    private void Start()
    {
        botaoSair.onClick.AddListener(sair);
        // The game data counts phases from 1, and this converts it to a list index. For example,
        // phase 3 gives index 2, which selects "pó mágico" together with the third item, lock
        // image and next screen.
        fase = dados.geral.fase - 1;
        txtInfo.text = (passouFase) ? "Parabéns você conquistou o item " + nomeItens[fase] : "Ops, você não conquistou o item " + nomeItens[fase];
        float tempX = itensMagicos[fase].transform.localScale.x;
        float tempY = itensMagicos[fase].transform.localScale.y;
        // Enlarges the current phase's item by half, so a 2×2 scale becomes 3×3.
        itensMagicos[fase].transform.localScale = new Vector2(tempX * 1.5f, tempY * 1.5f);
        if (!passouFase)
        {
            imgBloqueado[fase].enabled = true;
            personagem[0].enabled = false;
        }
        else
        {
            personagem[1].enabled = false;
        }
        txtBotao.text = "Prosseguir";

        // Turns off the halos on every item up to and including the current one.
        for (int i = 0; i <= fase; i++) {
            desativarHalo(i);
        }
    }

    private void desativarHalo(int item)
    {
        // Halo is fetched by its string name, so its enabled property is set through reflection.
        var Halo = itensMagicos[item].GetComponent("Halo");
        Halo.GetType().GetProperty("enabled").SetValue(Halo, false, null);
    }

    void Update()
    {
        if (sairTela && gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
        // When the timer reaches zero, sair runs on every frame until this object is destroyed or
        // deactivated.
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
        }
        else
        {
            sair();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            sair();
        }
    }
        

    private void sair()
    {
        sairTela = true;
        // If the next screen is this object itself, only sairTela is set, and Update deactivates
        // the object on the following frame.
        if (proximaTela[fase] != gameObject)
        {
            Instantiate(proximaTela[fase]);
            proximaTela = null;
            Destroy(gameObject);
        }
    }
}
