/*
 * Moves this object right by twice difx each time its x position reaches or drops below minx.
 */
using UnityEngine;

public class chao : MonoBehaviour
{
    public float difx;
    public float minx;
    // Update is called once per frame
    void Update()
    {
        if(transform.position.x <=minx)
        {   
            // For example, x at -20 with difx 20 jumps to 20, keeping y and z.
            transform.position = new Vector3(transform.position.x +difx*2,transform.position.y,transform.position.z);
        }
    }
}
