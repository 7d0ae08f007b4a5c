/*
 * Spawns prefabs on a timer like confere. It also copies the jogador2 score every frame and stops
 * applying the redraw rule once that score reaches 250.
 */
using UnityEngine;


//manda as matérias do quarto ano
public class confereveterano : MonoBehaviour
{   
    public GameObject[] notasprefabs;
    public float tempo_inicial;
    public float tempo_notas;
    public jogador2 pontuacao;  

    public float pontuac;
    /// <summary>
    /// This static is separate from the one in confere, so each class tracks its own last pick.
    /// </summary>
    private static int ultimo ;

    void Start()
    {
        InvokeRepeating("geradornotas", tempo_inicial, tempo_notas);
    }

    // Update is called once per frame
    void Update()
    {
        pontuac = pontuacao.pontos;
    }

    void geradornotas(){
        int x = notasprefabs.Length;
        int y = UnityEngine.Random.Range(0, x); //chutar nota
        // Below 250, the confere rule applies. At 250 or more, any index is used, including a
        // repeat of ultimo.
        if(pontuac < 250 ){
            while(y == ultimo || (y == 0 && ultimo == 1) || (y==1 && ultimo == 0) || (y == 0 && ultimo == 2) || (y == 1 && ultimo == 2) || (y == 2 && ultimo == 1) || (y == 2 && ultimo == 0)){
                y = UnityEngine.Random.Range(0, x);
            }    
        }
        ultimo = y;
        Instantiate(notasprefabs[y], transform.position, Quaternion.identity);
    }
}
