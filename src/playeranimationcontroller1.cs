using UnityEngine;
using UnityEngine.UI;

//animações para personagem do primeiro ano
public class playeranimationcontroller1 : MonoBehaviour
{   
    //componentes 2d
    public Animator playerAnimator;
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Plays the named state directly. It is called every unpaused frame, which keeps the idle
    /// state playing.
    /// </summary>
    public void PlayAnimation(string animationName) //função para tocar a animação
    {
        playerAnimator.Play(animationName);
    }
}
