using UnityEngine;

/// <summary>
/// Scrolls this object every frame along dir, scaled by velocidade and frame time, so it stops
/// while timeScale is 0.
/// </summary>
public class cenario : MonoBehaviour
{
    //controlar o background
    public Vector2 dir;
    public float velocidade;
    // Update is called once per frame
    private void Update()
    {
        transform.Translate(dir * velocidade * Time.deltaTime);
    }
}
