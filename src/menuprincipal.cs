using UnityEngine;
using UnityEngine.SceneManagement;

//menu para tela inicial e tela de escolhas
public class menuprincipal : MonoBehaviour
{   //for each level
    /// <summary>
    /// Each field holds a scene name set in the inspector. A wrong name fails only when the button
    /// is pressed.
    /// </summary>
    [SerializeField]private string level;
    [SerializeField]private string level1;
    [SerializeField]private string level2;
    [SerializeField]private string level3;
    [SerializeField]private string level4;
    [SerializeField]private GameObject painelmenuinicial;
    [SerializeField]private GameObject painelopcoes;

    /// <summary>
    /// Loads the scene named in level.
    /// </summary>
    public void Jogar(){ //começar o jogo
        SceneManager.LoadScene(level);
    }
    /// <summary>
    /// The two panels are swapped so only one is ever visible.
    /// </summary>
    public void Abriropcoes(){ //abrir opçoes
        painelmenuinicial.SetActive(false);
        painelopcoes.SetActive(true);
    }

    /// <summary>
    /// Reverses Abriropcoes to bring back the main panel.
    /// </summary>
    public void Fecharopcoes(){ //fecha o painel das opções
        painelopcoes.SetActive(false);
        painelmenuinicial.SetActive(true);
    }

    public void Menuprincipal(){ //botão para voltar para o menu principal
        SceneManager.LoadScene(level1);
    }
    /// <summary>
    /// Opens the first-year story scene.
    /// </summary>
    public void Calouro(){ //botão para entrar na historia do calouro
        SceneManager.LoadScene(level2);
    }
    /// <summary>
    /// Opens the second-year story scene.
    /// </summary>
    public void Segundanista(){ //botão para entrar na historia do segundanista
        SceneManager.LoadScene(level3);
    }
    /// <summary>
    /// Opens the fourth-year story scene.
    /// </summary>
    public void Veterano(){ //botão para entrar na historia do veterano
        SceneManager.LoadScene(level4);
    }
    /// <summary>
    /// Has no effect in the editor, only in a built player.
    /// </summary>
    public void Sairdojogo(){ //botão para sair do jogo
        Application.Quit();
    }
}
