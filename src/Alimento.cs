/*
 * A falling food item. Its id has to be set with SetAlimentoItem before Start, which Instanciador
 * does right after Instantiate. Start loads the sprite named after the id and colours the frame by
 * the item's np. Update shows the name only while the player is close and Ctrl is held. The item
 * destroys itself after 15 seconds or when it touches the Player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alimento : MonoBehaviour {

    public Text descricao;
    private int item;
    public int index;
    public int ponto_coleta;
    /// <summary>
    /// Points are indexed by np: 0 gives 10, 1 gives 3 and 2 gives -30.
    /// </summary>
    public int[] pontoAlimento = { 10,3,-30};
    public Sprite sprite_alimento;
    public GameObject alimento;
    public string string_alimento;
    public float timeLeft;
    public bool isRaio;
    public float raio;
    public Vector2 pontoPosicao;
    private Gerenciador gerenciador;
    private Player1 player1;
    private Score score;
    public AudioSource audioIn;
    public AudioSource audioPro;
    public AudioSource audioUltra;
    public SpriteRenderer moldura;
    public Color[] corContorno = { Color.green, Color.yellow, Color.red };

    void Start () {
        timeLeft = 15;
        isRaio = false;
        raio = 2F;
        player1 = FindObjectOfType<Player1>();

        // Update overwrites this on its first frame, so the name is seen only under the Ctrl and
        // distance condition.
        descricao.text = AlimentoInfo.valueOf(item).nome;

        string_alimento = item.ToString();

        // The sprite is looked up in Resources by the numeric id, so item 12 loads a sprite named
        // "12".
        sprite_alimento = Resources.Load<Sprite>(string_alimento);
        alimento.GetComponent<SpriteRenderer>().sprite = sprite_alimento;

        if(AlimentoInfo.valueOf(item).np == 0)
        {
            moldura.color = Color.green;
        }else if(AlimentoInfo.valueOf(item).np == 1)
        {
            moldura.color = Color.yellow;
        }
        else
        {
            moldura.color = Color.red;
        }
    }
	
	void Update () {

        // Close means within raio, which is 2 units from Start, measured by PlayerPerto.
        if (PlayerPerto(raio) && (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))) {
            descricao.text = AlimentoInfo.valueOf(item).nome;
        }
        else {
            descricao.text = string.Empty; ;
        }

        timeLeft -= Time.deltaTime;
        if (timeLeft < 0) {
            Destroy(this.gameObject);
        }
        
    }

    public bool PlayerPerto(float raio) {
        // Vector2 conversion drops z, so only the x and y distance counts.
        float distancia = Vector2.Distance(player1.transform.position, this.gameObject.transform.position);

        if (distancia <= raio) {
            return true;
        }
        return false;
    }
    private void OnDrawGizmos() {
        Gizmos.color = Color.red;
        // The point is rebuilt on every draw, and it is used only to centre the gizmo circle.
        this.pontoPosicao = Vector2.zero;
        this.pontoPosicao.x += this.gameObject.transform.position.x;
        this.pontoPosicao.y += this.gameObject.transform.position.y;

        Gizmos.DrawWireSphere(pontoPosicao, raio);
    }


    void OnCollisionEnter2D(Collision2D colisor) {
        if (colisor.gameObject.tag == "Player") {
            Destroy(this.gameObject);
        }
    }

    public int GetValorAlimento(int item) {
        // Uses the item passed in, not the stored item; an np outside 0 to 2 indexes past
        // pontoAlimento.
        this.ponto_coleta = pontoAlimento[AlimentoInfo.valueOf(item).np];
        return this.ponto_coleta;
    }

    public void SetAlimentoItem(int item_alimento) {
        this.item = item_alimento;
    }

    public int GetItem() {
        return item;
    }
}
