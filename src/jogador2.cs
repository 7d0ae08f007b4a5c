using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//personagem do segundo ano
public class jogador2 : MonoBehaviour
{   
    //componentes 2d
    public Rigidbody2D rb;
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
        Time.timeScale = 1; //deixa o tempo correr
        rb = GetComponent<Rigidbody2D>(); //manda o personagem para as leis da fisica
        Cursor.lockState = CursorLockMode.Locked; //tranca o cursor
        Cursor.visible = false; //faz ele ficar invisivel
    }

    // Update is called once per frame
    void Update()
    {   
        
        if (!ispaused){ //se não deu pause no jogo
            Move(); 
            // Shows the score rounded down toward negative infinity.
            pontuacao.text = "Pontos: " + Mathf.FloorToInt(pontos).ToString(); //mostra pontos na tela
            // While Up is pressed, the end checks are skipped for that frame.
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
            
            }else if(pontos > 299){ //se o player passar de ano
                //libera o cursor
                Cursor.lockState = CursorLockMode.None; 
                Cursor.visible = true;
                SceneManager.LoadScene("terminar");
            }
        }

        // Read even while paused, so Escape also resumes.
        if(Input.GetKeyDown(KeyCode.Escape)){
            Pause();
        }
    }

    void Move(){ //movimenta pra esquerda e pra direita
        Vector3 deltamove = new Vector3 (Input.GetAxis("Horizontal"), 0, 0);
        // Moves the transform directly, without physics, scaled by frame time.
        transform.position = transform.position + deltamove*speed*Time.deltaTime;
    }

    void Pular(){ //pular
        if(isgrounded){ //se o personagem encostara no chão
            // A force is applied only when the last physics raycast found ground.
            rb.AddForce(Vector2.up * pulo);
        }
    }

    /// <summary>
    /// Entering pause stops scaled time and frees the cursor. Leaving restores both and shows the
    /// score again.
    /// </summary>
    void Pause(){ //se der pause
        if(ispaused){ //o tempo para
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
    // Casts down from the pivot for distancia units, on the ground layers only.
    isgrounded = Physics2D.Raycast(transform.position, Vector2.down,distancia, ground);
    }
    /// <summary>
    /// Each grade tag has a fixed value: -10, +1, +3 or +5.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collisor){ //verifica quantos pontos o player recebe dependendo da nota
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
