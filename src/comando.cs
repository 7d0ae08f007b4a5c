using UnityEngine;
using UnityEngine.SceneManagement;

public class comando : MonoBehaviour
{
    // Start is called before the first frame update
    [SerializeField]private string level;
    void Start()
    {
        // Loads the scene right away, so this object only forwards to another scene.
        SceneManager.LoadScene(level);
    }
}
