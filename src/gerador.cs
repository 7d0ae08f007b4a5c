using UnityEngine;

public class gerador : MonoBehaviour
{   
    public GameObject[] notasprefabs; //instancia
    public float tempo_inicial; //tempo que demora para começar a mandar materias
    public float tempo_notas; //tempo para mandar as materias
    void Start()
    {
        // The first spawn happens after tempo_inicial seconds, then one every tempo_notas seconds.
        // These are scaled time, so spawning halts while paused.
        InvokeRepeating("geradornotas", tempo_inicial, tempo_notas); //envia as materias
    }

    void geradornotas(){
        int x = notasprefabs.Length;
        // Uniform pick over all prefabs. Repeats are allowed.
        int y = UnityEngine.Random.Range(0, x); //chutar nota
        Instantiate(notasprefabs[y], transform.position, Quaternion.identity);
    }
}
