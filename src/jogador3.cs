using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


//personagem do terceiro ano
public class jogador3 : MonoBehaviour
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
        // Restores normal time in case the previous scene was left while paused.
        Time.timeScale = 1; //continua o tempo
        rb = GetComponent<Rigidbody2D>(); // manda o player para as leis da fisica
        Cursor.lockState = CursorLockMode.Locked; //trava o cursor
        Cursor.visible = false; //faz ele ficar invisivel
    }

    // Update is called once per frame
    void Update()
    {   
        
        if (!ispaused){ //se o jogo não foi pausado
            Move();
            // The score is shown floored to an integer.
            pontuacao.text = "Pontos: " + Mathf.FloorToInt(pontos).ToString(); //mostra pontuação na tela
            // Pressing Up defers all ending checks to a later frame.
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
            
            }else if(pontos > 199){ //se o player passar de ano
                //libera o cursor
                Cursor.lockState = CursorLockMode.None; 
                Cursor.visible = true;
                SceneManager.LoadScene("terminar");
            }
        }

        // Handled outside the pause check so the game can be resumed.
        if(Input.GetKeyDown(KeyCode.Escape)){ //se o player der pause
            Pause();
        }
    }

    void Move(){ //movimento para a direita e esquerda
        Vector3 deltamove = new Vector3 (Input.GetAxis("Horizontal"), 0, 0);
        transform.position = transform.position + deltamove*speed*Time.deltaTime;
    }

    void Pular(){ //Pular
        // The grounded flag comes from the latest FixedUpdate raycast.
        if(isgrounded){ //verifica se o personagem está no chão após isso da ordem para pular
            rb.AddForce(Vector2.up * pulo);
        }
    }

    /// <summary>
    /// Keeps the pause panel, score panel, time scale and cursor consistent in both states.
    /// </summary>
    void Pause(){ // se der pause
        if(ispaused){ //o tempo volta a correr
            ispaused = false;
            Time.timeScale = 1;
            pausa.SetActive(false);
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            pontuac.SetActive(true);
        }else{ //caso contrario, o tempo para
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
    // True when a collider on the ground layers lies within distancia below the pivot.
    isgrounded = Physics2D.Raycast(transform.position, Vector2.down,distancia, ground);
    }
    /// <summary>
    /// Failing grades subtract 10, and the others add 1, 3 or 5.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collisor){ //verifica quantos pontos o player vai receber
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
