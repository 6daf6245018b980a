/*
 * Truck that drives back and forth and drops items onto the platform. Awake takes the food lists
 * from the GameData object, and Start picks the good list (In Natura and Processado) or the bad
 * list (Ultraprocessados) by isCaminhaoBom. Start then schedules InstanciaAlimentos to run after
 * instanciadorTempo seconds and every instanciadorDelay seconds after that. Update flips the
 * direction every mxDelay seconds. New objects are parented under ObjetosPlataforma.
 */
using System.Collections.Generic;
using UnityEngine;

public class Instanciador : MonoBehaviour {
    public float velocidade = 5.0f;
    public float instanciadorTempo = 5.0f;
    public float instanciadorDelay = 1.0f;
    public bool isEsquerda = true;
    public LogPlat1 log;

    public float mxDelay;
    float timeMovimento;
    public int valorMinimoRandom;

    private Gerenciador gerenciador;

    public Alimento alimento;
    public int qtdAgua = 15;
    public float cronometro;
    public  int[] matriz_itens_escolhidos;
    public  int max_alimentos;
    public Agua refAgua;

    public List<int> lista_boa;
    public List<int> lista_ruim;
    public bool isCaminhaoBom;

    public gameData dados;

    public SpriteRenderer textoCaminhao;

    void Awake() {
        // Has to run before Start reads dados; it throws if no GameData object exists.
        dados = GameObject.Find("GameData").GetComponent<gameData>();
    }

    // Use this for initialization
    void Start () {
       
        cronometro = 0.0f;

        // AddRange appends, so any entries set in the inspector stay at the front and can be
        // picked.
        lista_boa.AddRange(dados.alimentos.listaAlimentosIn);
        lista_boa.AddRange(dados.alimentos.listaAlimentosPro);

        lista_ruim.AddRange(dados.alimentos.listaAlimentosUltra);

        if (this.isCaminhaoBom) {
            this.max_alimentos = lista_boa.Count;    
        }
        else {
            this.max_alimentos = lista_ruim.Count;
        }

        // The method is called by its name string, so renaming InstanciaAlimentos stops spawning
        // without an error.
        InvokeRepeating("InstanciaAlimentos", instanciadorTempo, instanciadorDelay);
    }
	
	// Update is called once per frame
	void Update ()
    {
        Movimentar();
	}

    void InstanciaAlimentos() {

        // Spawning stops once the log's passouFase leaves -1, but the repeating call keeps firing.
        if(log.passouFase == -1) {

            // Random.Range on ints excludes the upper bound, giving 0 to 4, so each tick has a 1
            // in 5 chance of water.
            if (Random.Range(0, 5) == 2 && qtdAgua > 0 ) {
                Agua novaAgua = Instantiate(refAgua, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z), this.refAgua.transform.rotation) as Agua;
                
                novaAgua.transform.parent = GameObject.Find("ObjetosPlataforma").transform;
                qtdAgua--;
            }
            else {
                  // The upper bound is excluded, so with 6 good foods and a minimum of 0, res is
                  // between 0 and 5.
                  int res = Random.Range(valorMinimoRandom, max_alimentos);

                  // Food is placed at z 0, while water keeps the truck's z.
                  Alimento novoAlimento = Instantiate(alimento, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, 0), this.alimento.transform.rotation) as Alimento;

                 novoAlimento.transform.parent = GameObject.Find("ObjetosPlataforma").transform;

                if (this.isCaminhaoBom)
                {
                    novoAlimento.SetAlimentoItem(lista_boa[res]);
                }
                else
                {
                    novoAlimento.SetAlimentoItem(lista_ruim[res]);

                }
            }
        }
    }

    void Movimentar() {
       
        timeMovimento += Time.deltaTime;
       
        if (timeMovimento <= mxDelay) {
            if (isEsquerda) {
                // Both branches move along local right. A Y rotation of 180 turns local right into
                // world left, so the rotation alone sets the direction.
                transform.Translate(Vector2.right * velocidade * Time.deltaTime);
                transform.eulerAngles = new Vector2(0, 0);
            }
            else {
                transform.Translate(Vector2.right * velocidade * Time.deltaTime);
                transform.eulerAngles = new Vector2(0, 180f);
            }
        }
        else {
            // After mxDelay seconds, one frame is spent flipping without moving, and then the
            // travel timer restarts.
            isEsquerda = !isEsquerda;
            textoCaminhao.flipX = !textoCaminhao.flipX;
            timeMovimento = 0;
        } 
    }
        
}
