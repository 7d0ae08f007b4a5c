using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//personagem do primeiro ano
public class jogador : MonoBehaviour
{   
    //componentes 2d
    public Rigidbody2D rb;
    public playeranimationcontroller1 playeranim;

    //Mapa que o player pode estar
    public LayerMask ground;

    //variaveis
    public float pulo; 
    public float distancia; 
    public float speed; 

    //variaveis de telas
    public GameObject pausa;
    public GameObject pontuac;

    //string da cena anterior
    public string cena; 
    
    //booleanos
    private bool ispaused; 
    private bool isgrounded; 

    //variaveis de pontuação
    private float notas_i;
    private float notas_r;
    private float notas_b;
    private float notas_mb;
    public float pontos;

    //texto da pontuacao
    public Text pontuacao;
    

    void Start()
    {
        // Resets the time scale because the pause sets it to 0, and a scene can be left from the
        // pause menu.
        Time.timeScale = 1; //deixa o tempo correndo
        rb = GetComponent<Rigidbody2D>(); //manda o personagem para as leis da fisica
        Cursor.lockState = CursorLockMode.Locked; //tranca o cursor
        Cursor.visible = false; //faz ele ficar invisivel
    }


    // Update is called once per frame
    void Update()
    {   
        
        // The end checks run only while unpaused. Escape is read outside this block, so the game
        // can still be unpaused.
        if (!ispaused){ //se você não deu pause no jogo
            Move();
            // Shows the score rounded down: 2.5 displays as 2, and -0.5 as -1.
            pontuacao.text = "Pontos: " + Mathf.FloorToInt(pontos).ToString(); //mostra os pontos
            playeranim.PlayAnimation("personagem_idle"); //animação parado
            // On a frame when Up is pressed, the else-if chain skips every end-scene check until
            // the next frame.
            if(Input.GetKeyDown(KeyCode.UpArrow)){
                Pular();
            }
            else if(pontos < -9){ //se o player for reprovado
                //libera o cursor
                Cursor.lockState = CursorLockMode.None; 
                Cursor.visible = true;
                SceneManager.LoadScene("reprovar");    
            
            }else if(gameObject.transform.position.x < -15){ //se o player passar do meio da tela
                //libera o cursor
                Cursor.lockState = CursorLockMode.None; 
                Cursor.visible = true;
                SceneManager.LoadScene("matandoaula");
            }
            else if(gameObject.transform.position.x > 8){ //se o player chutar a pessoa da frente
                //libera o cursor
                Cursor.lockState = CursorLockMode.None; 
                Cursor.visible = true;
                SceneManager.LoadScene("chutar");

            }else if(pontos > 99){ //se o player passar de ano
                //libera o cursor
                Cursor.lockState = CursorLockMode.None; 
                Cursor.visible = true;
                SceneManager.LoadScene("terminar");
            }
        }

        if(Input.GetKeyDown(KeyCode.Escape)){
            Pause();
        }
    }

    void Move(){ //movimento pra esquerda e pra direita
        // Moves the transform directly rather than through the Rigidbody2D, scaled by frame time.
        Vector3 deltamove = new Vector3 (Input.GetAxis("Horizontal"), 0, 0);
        transform.position = transform.position + deltamove*speed*Time.deltaTime;
    }

    void Pular(){ //pula
        if(isgrounded){//se o player encostar no chão
            // Adds an upward force, not a velocity, so the jump height depends on the body's mass.
            rb.AddForce(Vector2.up * pulo);
        }
    }

    /// <summary>
    /// Toggles between states. The score panel and the pause panel are always shown one at a time.
    /// </summary>
    void Pause(){ //se der pause
        if(ispaused){ //o jogo para
            ispaused = false;
            Time.timeScale = 1;
            pausa.SetActive(false);
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            pontuac.SetActive(true);
        }else{ //caso contrario, da play
            ispaused = true;
            Time.timeScale = 0;
            pausa.SetActive(true);
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            pontuac.SetActive(false);
        }
    }
    public void voltarmenu(){ //volta para o menu principal
        SceneManager.LoadScene(cena);
    }

    // verifica se o player esta no chão
    void FixedUpdate(){
    // The ground check is refreshed only in physics steps, which do not run while timeScale is 0.
    isgrounded = Physics2D.Raycast(transform.position, Vector2.down,distancia, ground); 
    }
    void OnCollisionEnter2D(Collision2D collisor){ //verifica quantos pontos o player recebe dependendo da nota

        // The score changes are -10, +1, +3 and +5 by tag. Any other tag leaves the score
        // unchanged.
        if(collisor.gameObject.CompareTag("notai")){
            notas_i = -10f;
            pontos += notas_i;
        }
        else if(collisor.gameObject.CompareTag("notar")){
            notas_r = 1f;
            pontos += notas_r;
        }
        else if(collisor.gameObject.CompareTag("notab")){
            notas_b = 3f;
            pontos += notas_b;
        }
        else if(collisor.gameObject.CompareTag("notamb")){
            notas_mb = 5f;
            pontos += notas_mb;
        }
        
    }
    
}
