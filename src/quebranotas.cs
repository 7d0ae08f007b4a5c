using UnityEngine;

//as materias quebram quando batem no personagem
public class quebranotas : MonoBehaviour
{
    void Update()
    {
        // Removes notes once they pass x -15, the same limit used for the skipping-class ending.
        if(transform.position.x < -15){ //verifica onde ela estão
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The player's handler receives the same collision and scores the note. This side only removes
    /// it.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collisor){ //se baterem elas quebram
        if(collisor.gameObject.CompareTag("personagem"))
        {
            Destroy(gameObject);
        }
    }
}
