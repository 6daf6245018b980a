/*
 * Controls the player in a platform level and tracks four body meters held in UI sliders (kcal,
 * hidra, pa, glic). Awake loads the shared gameData and the log, and Start scales speed and jump
 * force from the stored values. Each Update runs movement, the ground check, meter drain, the
 * timer and jumping-jack handling in a fixed order, then recomputes condicaoPorta. Collisions with
 * tagged objects shift the meters and counters, and food collisions also add score and write a
 * LogPlatRow. Once condicaoPorta holds, a first door contact opens the door; a second contact, or
 * the timer reaching zero, fills the log fields and shows GOTelaFeed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Player1 : MonoBehaviour
{
    /// <summary>
    /// Processing level of the last food touched, read from AlimentoInfo; it indexes pontoAlimento
    /// and selects the switch case, so it is expected to be 0, 1 or 2.
    /// </summary>
    private int nivelProcessamento;
    private Animator animator;
    private Gerenciador gerenciador;
    private Score score;
    private Alimento alimento;

    public bool jogandoPlataforma = true;
    public int pontuacao;
    public int pontuacaoToWin;
    public float velocidade;
    public float force;
    public bool isJumped;
    public bool isGrounded;

    public Transform player;
    public Slider kcal;
    public Slider hidra;
    public Slider pa;
    public Slider glic;
    public float agua;
    public float sal;
    public float acucar;
    public float sedentario;
    public float sono;

    public float distanciaPercorrida;
    public float pulando;
    public float parado;

    public int In;
    public int Pro;
    public int Ultra;

    //Valores de sanumento e de exercicio para testar na baxa (penalidade)
    private float velocidade_padrao = 3f;
    private float force_padrao = 160;
    private float jumpTime = 0.4f;
    private float jumpDelay = 0.4f;
    /// <summary>
    /// Score per processing level: level 0 gives 10 points, level 1 gives 3 and level 2 gives
    /// nothing.
    /// </summary>
    public int[] pontoAlimento = { 10, 3, 0 };
    public float tempoExercicio = 5f;
    public float kcalMax = 80f;
    public int minIn = 10;
    public int maxUltra = 5;
    public int minPro = 5;
    //variaveis alimento
    public int item_alimento;

    public Text texto_agua;
    public Text texto_sal;
    public Text texto_acucar;
    public Text texto_sedentario;
    public Text texto_sono;
    public Text texto_min;
    public Text texto_pro;
    public Text texto_ultra;
    public Text texto_alimentos;
    public Text texto_tempo;
    public Text texto_score;
    public List<int> matriz_itens_escolhidos;

    public LayerMask plataforma;
    public Vector2 pontoColisaoPiso = Vector2.zero;
    public float raio;
    public Color debugCorColisao = Color.red;
    public Polichinelo polichinelo;
    public bool isPolichinelo;

    // Teste
    public Polichinelo teste;

    public int fase;

    public float intervaloToWin = 50;

    /// <summary>
    /// Countdown in seconds, reduced by Time.deltaTime each frame, shown floored in texto_tempo and
    /// copied into every log row.
    /// </summary>
    private float cron = 200;

    public GameObject porta;
    public bool portaAberta;

    public GameObject GOLog;
    public LogPlat1 log;

    public GameObject GOTelaFeed;

    public gameData dados;

    public InstanciadorDiabetes instanciadorDiabete;

    public bool condicaoPorta;

    public int diabetes;
    /// <summary>
    /// Runs before Start, so dados and log are ready for Start and the first collisions; pontuacao
    /// starts from the score saved in dados, so it carries over from the previous level.
    /// </summary>
    void Awake()
    {
        dados = GameObject.Find("GameData").GetComponent<gameData>();

        log = GOLog.GetComponent<LogPlat1>();

        pontuacao = dados.geral.pontuacao;
    }

    // Use this for initialization
    void Start()
    {
        portaAberta = false;

        animator = player.GetComponent<Animator>();
        texto_score.text = dados.geral.pontuacao.ToString();
        fase = dados.geral.fase;

        velocidade = dados.geral.velocidade;
        // Maps the stored speed onto the default: a stored value of 4 gives (4 - 1) / 4 * 3 = 2.25
        // units per second, and larger stored values approach 3.
        velocidade = (velocidade - 1) / velocidade * velocidade_padrao;

        force = dados.geral.forca;
        // Same mapping for jump force: a stored value of 20 gives (20 - 10) / 20 * 160 = 80, and
        // the result approaches 160 as the stored value grows.
        force = (force - 10) / force * force_padrao;


        // Builds one list of chosen items in the order minimally processed, processed,
        // ultra-processed.
        matriz_itens_escolhidos.AddRange(dados.alimentos.listaAlimentosIn);
        matriz_itens_escolhidos.AddRange(dados.alimentos.listaAlimentosPro);
        matriz_itens_escolhidos.AddRange(dados.alimentos.listaAlimentosUltra);
    }

    //Atualização do game
    void Update()
    {
       
        TeclaEscape();

        // Movimentar must run before AtualizaHud, because it sets distanciaPercorrida for this
        // frame and AtualizaHud drains the meters from that value.
        Movimentar();

        // The ground flag set here is read only by the next frame's landing check in Movimentar.
        EstaNoChao();

        AtualizaHud();

        VerificaCron();

        animaPolichinelo();

        // cron drops after VerificaCron and the HUD have read it, so the timer-out branch fires on
        // the frame after cron crosses zero.
        cron -= Time.deltaTime;

        checkInstaciarDiabete();

       

        // The door counts as unlockable only while every rule holds at once; with the defaults
        // that means a score of at least pontuacaoToWin, kcal and hidra within 50 of zero in
        // either direction, at most 3 diabetes hits, at least 10 minimally processed and 5
        // processed foods, and at most 5 ultra-processed.
        condicaoPorta = pontuacao >= pontuacaoToWin &&
                            Mathf.Abs(hidra.value) <= intervaloToWin &&
                            Mathf.Abs(kcal.value) <= intervaloToWin &&
                            diabetes <= maxDiabetes &&
                            In >= minIn &&
                            Ultra <= maxUltra &&
                            Pro >= minPro;
    }

    public int maxDiabetes = 3;
    void Movimentar() {

        // Metodo para movimentação
        animator.SetFloat("run", Mathf.Abs(Input.GetAxis("Horizontal")));
        // Reset each frame, so a frame without horizontal input drains nothing for distance.
        distanciaPercorrida = 0;
        if (Input.GetAxisRaw("Horizontal") > 0)
        {
            isPolichinelo = false;

            distanciaPercorrida = (velocidade * Time.deltaTime);

            transform.Translate(Vector2.right * velocidade * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 0);
        }
        else if (Input.GetAxisRaw("Horizontal") < 0)
        {
            isPolichinelo = false;

            distanciaPercorrida = (velocidade * Time.deltaTime);

            // Both directions translate along local right; the 180-degree turn about y flips that
            // axis, so this moves the player to the world left and also mirrors the sprite.
            transform.Translate(Vector2.right * velocidade * Time.deltaTime);
            transform.eulerAngles = new Vector2(0, 180);
          
        }
        //Colocar um ou outro para fazer o personagem pular usando as botões de cima ou considerando se está jogando a plataforma
        if ((Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow)))
        {//Bloco referente a plataforma
            // isJumped blocks a second jump until a landing clears it; any jump also ends a
            // jumping jack.
            if (isJumped == false)
            {
                isPolichinelo = false;

                GetComponent<Rigidbody2D>().AddForce(transform.up * force);
                // Starts the delay before a landing can be detected, because the ground circle
                // still overlaps the platform right after takeoff.
                jumpTime = jumpDelay;
                animator.SetTrigger("jump");
                isJumped = true;
            }
        }//Fim do bloco referente a plataforma

        jumpTime -= Time.deltaTime;
        // Landing needs all three: 0.4 s passed since the jump, the ground circle touching
        // plataforma, and a jump in progress.
        if (jumpTime <= 0 && isGrounded && isJumped)
        {
            animator.SetTrigger("ground");
            isJumped = false;
        }


        // Counts frames, not seconds, spent without horizontal input while not jumping.
        if (Input.GetAxisRaw("Horizontal") == 0 && isJumped == false)
        {

            parado += 1;
        }

        
    }

    //Bloco referente a plataforma
    void EstaNoChao()
    {
        // The check circle is pontoColisaoPiso offset from the player's position with radius raio,
        // and only colliders on the plataforma layers count.
        Vector2 pontoPosicao = pontoColisaoPiso;
        pontoPosicao.x += player.transform.position.x;
        pontoPosicao.y += player.transform.position.y;
        isGrounded = Physics2D.OverlapCircle(pontoPosicao, raio, plataforma);
    }

    /// <summary>
    /// Draws the same circle as EstaNoChao in the editor, so raio and the offset can be tuned.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = debugCorColisao;
        Vector2 pontoPosicao = pontoColisaoPiso;
        pontoPosicao.x += player.transform.position.x;
        pontoPosicao.y += player.transform.position.y;

        Gizmos.DrawWireSphere(pontoPosicao, raio);
    }
    // Fim do bloco referente a plataforma
    // Metodo para finalizar o jogo
    void TeclaEscape()
    {
        // GetKey is true on every frame the key is held, so the scene load is requested for as
        // long as Escape is down.
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("menu");
        }
    }
    //Metodo Atualiza Hud - 
    public void AtualizaHud()
    {
        // Each meter drops by 0.3 per unit walked plus 0.05 per airborne frame: at speed 2.25 and
        // a 0.02 s frame, walking takes 0.0135 and walking while jumping takes 0.0635.
        if (isJumped)
        {
            pulando = 1;
        }
        else { pulando = 0; }

        // Reduz a distancia percorrida do medidor kcal
        kcal.value -= (0.3f * distanciaPercorrida) + (0.05f * pulando);
        // Reduz a distancia percorrida do medidor hidra
        hidra.value -= (0.3f * distanciaPercorrida) + (0.05f * pulando);
        // Reduz a distancia percorrida do medidor pa
        pa.value -= (0.3f * distanciaPercorrida) + (0.05f * pulando);
        // Reduz a distancia percorrida do medidor glic
        glic.value -= (0.3f * distanciaPercorrida) + (0.05f * pulando);

        texto_tempo.text = Mathf.FloorToInt(cron).ToString();
    }

    // Aplica valores aos medidores com base nas colisões com os elementos Voadores
    void OnCollisionEnter2D(Collision2D colisor)
    {
        // The tag checks are separate ifs, but an object has only one tag, so at most one branch
        // applies per contact.
        if(colisor.gameObject.tag == "Diabete")
        {
            diabetes += 1;
            // Hiding the object keeps the same hit from counting again.
            colisor.gameObject.SetActive(false);
        }
      
        if (colisor.gameObject.tag == "Agua")
        {
            //contador de agua
            agua += 1;
            kcal.value -= 10;
            hidra.value += 40;
            pa.value -= 20;
            glic.value -= 20;
            Debug.Log("Player.OnCollisionEnter2D: Água vale:" + agua.ToString());
            texto_agua.text = agua.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador da água vale:" + texto_agua.text);

            string tempo = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");

            // Water contacts are logged with -1 in the item position, where food contacts put the
            // item id.
            log.addLog(new LogPlatRow(tempo, -1, In, Pro, Ultra, In + Pro + Ultra, pontuacao, new float[] { kcal.value, hidra.value, pa.value, glic.value }, cron ));

        }
        
        if (colisor.gameObject.tag == "Sal")
        {
            //contador de sal
            sal += 1;
            kcal.value += 10;
            hidra.value -= 10;
            pa.value += 20;
            glic.value += 0;
            Debug.Log("Player.OnCollisionEnter2D: Sal vale:" + sal.ToString());
            texto_sal.text = sal.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador da sal vale:" + texto_sal.text);
        }
        if (colisor.gameObject.tag == "Acucar")
        {
            //contador de Acucar
            acucar += 1;
            kcal.value += 20;
            hidra.value += 0;
            pa.value += 0;
            glic.value += 20;
            Debug.Log("Player.OnCollisionEnter2D: Acucar vale:" + acucar.ToString());
            texto_acucar.text = acucar.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador de acucar vale:" + texto_acucar.text);
        }

        if (colisor.gameObject.tag == "Sedentario")
        {
            //contador de Sedentario
            sedentario += 1;
            kcal.value += 20;
            hidra.value += 0;
            pa.value += 20;
            glic.value += 20;
            Debug.Log("Player.OnCollisionEnter2D: Sedentario vale:" + sedentario.ToString());
            texto_sedentario.text = sedentario.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador de sedentario vale:" + texto_sedentario.text);
        }
        if (colisor.gameObject.tag == "Sono")
        {
            //contador de sono
            sono += 1;
            kcal.value -= 10;
            hidra.value += 0;
            pa.value -= 10;
            glic.value -= 10;
            Debug.Log("Player.OnCollisionEnter2D: Sono vale:" + sono.ToString());
            texto_sono.text = sono.ToString();
            Debug.Log("Player.OnCollisionEnter2D: Contador de sono vale:" + texto_sono.text);
        }

        //COLISÃO COM ALIMENTO
        if (colisor.gameObject.tag == "Alimento")
        {
            // The food object must carry an Alimento component; its item id is looked up in
            // AlimentoInfo for the processing level.
            alimento = colisor.gameObject.GetComponent<Alimento>();
            int item = alimento.GetItem();
            //Chamada do Medidor do personagem
            nivelProcessamento = AlimentoInfo.valueOf(item).np;
            Debug.Log( nivelProcessamento);
            //Chamada do Score do personagem
            pontuacao += pontoAlimento[nivelProcessamento];
            texto_score.text = pontuacao.ToString();
            switch (nivelProcessamento)
            {

                case 0: //Aumento de minimamente processado -  
                    hidra.value += 10;
                    pa.value -= 10;
                    glic.value -= 10;
                    In += 1;
                    texto_min.text = In.ToString();
                    break;
                case 1://Aumento de processado - 
                    kcal.value += 40;
                    hidra.value -= 10;
                    pa.value -= 10;
                    glic.value += 10;
                    Pro += 1;
                    texto_pro.text = Pro.ToString();
                    break;
                case 2://Aumento de ultraProcessado  -
                    // Ultra-processed food sets kcal to 100 outright instead of adding to it,
                    // which crosses the default kcalMax and can make checkInstaciarDiabete call
                    // ativarDiabete.
                    kcal.value = 100;
                    hidra.value -= 10;
                    pa.value -= 10;
                    glic.value += 20;
                    Ultra += 1;
                    texto_ultra.text = Ultra.ToString();
                    break;

            }



            string tempo = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");

            log.addLog(new LogPlatRow(tempo, item, In, Pro, Ultra, In + Pro + Ultra, pontuacao, new float[] { kcal.value, hidra.value, pa.value, glic.value }, cron));


            // Also keeps the latest meter values on the log itself, separate from the row just
            // added.
            log.medidores = new float[] { kcal.value, hidra.value, pa.value, glic.value};
            Debug.Log("Player1.onCollisionenter2D:nivel de processamento do alimento vale" + nivelProcessamento);
        }

        Debug.Log("--------------------------------" + colisor.gameObject.tag);

        // A door contact does nothing unless condicaoPorta, recomputed in Update, holds at that
        // moment.
        if (colisor.gameObject.tag == "Porta"  && condicaoPorta)
        {
            if (!portaAberta)
            {
                // First contact marks the touched porta as open and moves the collider of the
                // porta object by half a unit on x; the next contact takes the else branch.
                colisor.gameObject.GetComponent<porta>().aberta = true;
                Collider2D colPorta = porta.GetComponent<Collider2D>();
                colPorta.offset = new Vector2(0.5f, 0);
                portaAberta = true;

            }
            else {
                // Second contact ends the level: the score goes back into dados for the next
                // level, and the log is marked as passed with the final meters and remaining time
                // before the feedback screen shows.
                dados.geral.pontuacao = pontuacao;

                log.passouFase = 1;
                log.medidores = new float[] { kcal.value, hidra.value, pa.value, glic.value};
                log.cronometro = cron;

                GOTelaFeed.SetActive(true);
            }
           

        }





    }


    void VerificaCron() {
        // Once cron is at or below zero this runs every frame, marking the level as failed with
        // zero time left and keeping the feedback screen active.
        if (cron <= 0)
        {
            log.medidores = new float[] { kcal.value, hidra.value, pa.value, glic.value };
            log.passouFase = 0;
            log.cronometro = 0;

            GOTelaFeed.SetActive(true);

        }
    }


    public void animaPolichinelo()
    {

        // The animator gets the state from before this frame's key press, so a change shows one
        // frame later.
        animator.SetBool("polichinelo", isPolichinelo);
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Starting a jumping jack needs the player not to be jumping and costs 50 kcal and 20
            // hidra once, not per frame; pressing P again, moving or jumping stops it.
            if (isPolichinelo == false && isJumped == false)
            {
                isPolichinelo = true;

                kcal.value -= 50;
                hidra.value -= 20;


            }
            else
            if (isPolichinelo == true)
            {
                isPolichinelo = false;
            }
        }

    }

    public void checkInstaciarDiabete()
    {
        // Passes the current kcal to the spawner every frame.
        instanciadorDiabete.kcal = kcal.value;
        

        // check acts as a latch: ativarDiabete(1) runs once when kcal reaches kcalMax and is
        // re-armed only after kcal falls back to kcalMax or below. With kcalMax 80, kcal 85 fires
        // and clears check, staying at 85 does nothing, and dropping to 70 sets check again.
        if ( kcal.value >= kcalMax && instanciadorDiabete.check)
        {     
            //Condicao de ativacao da funcao
            instanciadorDiabete.ativarDiabete(1);
            instanciadorDiabete.check = false;
        }
        else if (kcal.value <= kcalMax )
        {
            instanciadorDiabete.check = true;
        }

    }
}
