/*
 * Spawns a random prefab from notasprefabs at this object's position on a repeating timer,
 * redrawing any pick that breaks the rule in geradornotas.
 */
using UnityEngine;

//manda materias primeiro ano
public class confere : MonoBehaviour
{   
    public GameObject[] notasprefabs;
    public float tempo_inicial;
    public float tempo_notas;
    /// <summary>
    /// Static, so all instances share it. It starts at 0, which forces the first pick to be index 3
    /// or higher.
    /// </summary>
    private static int ultimo ;

    void Start()
    {
        InvokeRepeating("geradornotas", tempo_inicial, tempo_notas);
    }

    void geradornotas(){
        int x = notasprefabs.Length;
        int y = UnityEngine.Random.Range(0, x); //chutar nota

        // After a 0, 1 or 2, only indexes 3 and up pass. After any other index, anything but that
        // index passes.
        while(y == ultimo || (y == 0 && ultimo == 1) || (y==1 && ultimo == 0) || (y == 0 && ultimo == 2) || (y == 1 && ultimo == 2) || (y == 2 && ultimo == 1) || (y == 2 && ultimo == 0)){
            y = UnityEngine.Random.Range(0, x);
        }    
        ultimo = y;
        Instantiate(notasprefabs[y], transform.position, Quaternion.identity);
    }
}
