/*
 * After tempo_inicial seconds, and then every tempo_notas seconds, instantiates a random prefab
 * from notasprefabs at this object's position, with repeats allowed.
 */
using UnityEngine;

//manda matérias do segundo ano
public class gerador2 : MonoBehaviour
{   
    public GameObject[] notasprefabs;
    public float tempo_inicial;
    public float tempo_notas;
    void Start()
    {
        InvokeRepeating("geradornotas", tempo_inicial, tempo_notas);
    }

    void geradornotas(){
        int x = notasprefabs.Length;
        // The integer Range excludes its maximum, so y runs from 0 to Length minus 1.
        int y = UnityEngine.Random.Range(0, x); //chutar nota
        Instantiate(notasprefabs[y], transform.position, Quaternion.identity);
    }
}
