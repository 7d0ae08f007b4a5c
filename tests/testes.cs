/*
 * Tests the game by opening a scene with jogo.abrir and feeding jogo.linha the same lines the host
 * reads, then reading the stub's active scene. Helpers find objects by name among all objects,
 * inactive ones too, and each test begins with abrir, which reloads the scene; Time, Cursor and
 * event state are static, so a test sets or checks them itself. Expected scores are 20 plus a
 * note's value because tests start the player at 20 points.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// o motor substituto é estático
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// cada parte do jogo, jogada pelo exemplo: cena pelo nome, teclas, cliques e quadros
public class testes
{
    static readonly string[] tags = { "notai", "notar", "notab", "notamb" };
    static GameObject[] objetos => SceneManager.GetActiveScene().GetRootGameObjects();
    /// <summary>
    /// First throws if no object has the name, failing the test.
    /// </summary>
    static GameObject obj(string nome) => objetos.First(o => o.name == nome);
    static string cena => SceneManager.GetActiveScene().name;
    static string pontuacao => obj("pontuacao").GetComponent<Text>().text;
    /// <summary>
    /// The player script is the first MonoBehaviour on "jogador"; dynamic lets tests set pontos
    /// whichever of jogador, jogador2 or jogador3 it is, so each needs an accessible pontos.
    /// </summary>
    static dynamic aluno => obj("jogador").GetComponent<MonoBehaviour>();

    [Fact]
    public void inicio_vai_para_o_menu()
    {
        jogo.abrir("inicio");
        Assert.Equal("menu", cena);
    }

    [Fact]
    public void menu_troca_paineis_sai_e_joga()
    {
        jogo.abrir("menu");
        // A word that is neither a number nor a key calls the like-named public method of each
        // active script.
        jogo.linha("Abriropcoes");
        Assert.True(obj("painelopcoes").activeSelf);
        Assert.False(obj("painelmenuinicial").activeSelf);
        jogo.linha("Fecharopcoes");
        Assert.False(obj("painelopcoes").activeSelf);
        Assert.True(obj("painelmenuinicial").activeSelf);
        var saiu = false;
        Action sair = () => saiu = true;
        Application.quitting += sair;
        jogo.linha("Sairdojogo");
        Application.quitting -= sair;
        Assert.True(saiu);
        // The quit event only sets a flag, so the scene still runs and Jogar works after
        // Sairdojogo.
        jogo.linha("Jogar");
        Assert.Equal("escolha", cena);
    }

    [Theory]
    [InlineData("Calouro", "calouro")]
    [InlineData("Segundanista", "segundanista")]
    [InlineData("Veterano", "veterano")]
    [InlineData("Menuprincipal", "menu")]
    public void escolha_abre_a_historia(string botao, string historia)
    {
        jogo.abrir("escolha");
        jogo.linha(botao);
        Assert.Equal(historia, cena);
    }

    // anda; a primeira nota chega, quebra e conta pela tag
    [Theory]
    [InlineData("calouro")]
    [InlineData("segundanista")]
    [InlineData("terceiranista")]
    [InlineData("veterano")]
    public void ano_anda_e_pontua(string ano)
    {
        jogo.abrir(ano);
        aluno.pontos = 20f;
        jogo.linha("RightArrow 10");
        // -3 at the start plus 1: ten frames of 0.02 s at speed 5 and axis 1.
        Assert.Equal(-2f, obj("jogador").transform.position.x, 3);
        jogo.linha("110");
        // After 121 frames, 2.42 s, Single demands exactly one clone; the generator's tempos are
        // both 2.
        var nota = objetos.Single(o => o.name.EndsWith("(Clone)"));
        // 200 more frames end at 6.42 s; moving 4 per second from x 12, the first clone has had
        // time to cover the 15 to the player.
        jogo.linha("200");
        Assert.DoesNotContain(nota, objetos);
        // The tag's index in tags selects -10, 1, 3 or 5.
        Assert.Equal($"Pontos: {20 + new[] { -10, 1, 3, 5 }[Array.IndexOf(tags, nota.tag)]}", pontuacao);
        // Only calouro's scene adds an Animator; other years give null.
        Assert.Equal(ano == "calouro" ? "personagem_idle" : null, obj("jogador").GetComponent<Animator>()?.state);
    }

    [Theory]
    [InlineData("calouro")]
    [InlineData("segundanista")]
    [InlineData("terceiranista")]
    public void pausa_para_tudo_e_volta(string ano)
    {
        void pausado(bool sim)
        {
            Assert.Equal(sim ? 0 : 1, Time.timeScale);
            Assert.Equal(sim, obj("pausa").activeSelf);
            Assert.Equal(!sim, obj("pontuacao").activeSelf);
            Assert.Equal(sim, Cursor.visible);
            Assert.Equal(sim ? CursorLockMode.None : CursorLockMode.Locked, Cursor.lockState);
        }
        jogo.abrir(ano);
        jogo.linha("UpArrow 5");
        jogo.linha("Escape");
        // Taken after the Escape frame, so the 200 frames checked all run with timeScale 0.
        var antes = objetos.Select(o => o.transform.position).ToArray();
        jogo.linha("RightArrow 200");
        Assert.Equal(antes, objetos.Select(o => o.transform.position));
        pausado(true);
        jogo.linha("Escape");
        pausado(false);
        jogo.linha("voltarmenu");
        Assert.Equal("menu", cena);
    }

    // cada final com o limite do ano, o cursor solto; o quadro em que Up desce adia as verificações
    [Theory]
    [InlineData("calouro", 99)]
    [InlineData("segundanista", 299)]
    [InlineData("terceiranista", 199)]
    public void finais(string ano, float limite)
    {
        string fim(float pontos, string entrada = "1")
        {
            jogo.abrir(ano);
            aluno.pontos = pontos;
            jogo.linha(entrada);
            Assert.Equal(cena != ano, Cursor.visible);
            return cena;
        }
        // 130 frames at 0.1 per frame take the player from -3 to about -16; 120 to the right take
        // it to about 9.
        Assert.Equal("matandoaula", fim(0, "LeftArrow 130"));
        Assert.Equal("chutar", fim(0, "RightArrow 120"));
        // -10 gives reprovar and -9 keeps the year, so the lower limit lies between them.
        Assert.Equal("reprovar", fim(-10));
        Assert.Equal(ano, fim(-9));
        Assert.Equal(ano, fim(limite));
        Assert.Equal("terminar", fim(limite + 1));
        Assert.Equal(ano, fim(limite + 1, "UpArrow"));
        // Same points as the UpArrow frame, now with no key down.
        jogo.linha("1");
        Assert.Equal("terminar", cena);
    }

    // pula do chão; no ar, Up não faz nada
    [Fact]
    public void pulo_so_no_chao()
    {
        jogo.abrir("segundanista");
        var corpo = obj("jogador").GetComponent<Rigidbody2D>();
        jogo.linha("UpArrow");
        // 400 × 0.02 with mass 1 gives 8.
        Assert.Equal(8f, corpo.velocity.y, 3);
        jogo.linha("10");
        jogo.linha("UpArrow");
        // Ten frames of gravity take off 10 × 9.81 × 0.02, about 1.96, leaving about 6; a second
        // jump would have added 8 more.
        Assert.True(corpo.velocity.y < 7);
    }

    // primeiro ano: sem repetir e nunca dois de 0, 1, 2 seguidos; veterano só abaixo de 250
    [Theory]
    [InlineData("calouro", 0, true)]
    [InlineData("veterano", 249, true)]
    [InlineData("veterano", 250, false)]
    [InlineData("segundanista", 0, false)]
    [InlineData("terceiranista", 0, false)]
    public void gerador_escolhe_notas(string ano, float pontos, bool regra)
    {
        jogo.abrir(ano);
        aluno.pontos = pontos;
        jogo.linha("1");
        var gerador = obj("gerador").GetComponent<MonoBehaviour>();
        // Called directly 200 times; each call is taken to add its new note as the last object.
        var metodo = gerador.GetType().GetMethod("geradornotas", BindingFlags.Instance | BindingFlags.NonPublic);
        var escolhas = Enumerable.Range(0, 200).Select(_ =>
        {
            metodo.Invoke(gerador, null);
            return Array.IndexOf(tags, objetos.Last().tag);
        }).ToList();
        // A pair of successive picks breaks the rule when they are equal or both below 3; regra
        // true means no pair breaks it.
        Assert.Equal(!regra, escolhas.Zip(escolhas.Skip(1), (a, b) => a == b || a < 3 && b < 3).Any(x => x));
        // All four tags must come up at least once in 200 picks.
        Assert.Equal(4, escolhas.Distinct().Count());
    }

    // cada tag vale seus pontos, sem tag nada; a nota quebra ao bater no personagem
    [Theory]
    [InlineData("notai", -10)]
    [InlineData("notar", 1)]
    [InlineData("notab", 3)]
    [InlineData("notamb", 5)]
    [InlineData("Untagged", 0)]
    public void nota_conta_pela_tag(string tag, int valor)
    {
        foreach (var ano in new[] { "calouro", "segundanista", "terceiranista" })
        {
            jogo.abrir(ano);
            aluno.pontos = 20f;
            // The copy is active and placed on the player, so the contact begins on the next
            // frame.
            var nota = UnityEngine.Object.Instantiate(obj("notar"), obj("jogador").transform.position, Quaternion.identity);
            nota.tag = tag;
            jogo.linha("1");
            Assert.Equal($"Pontos: {20 + valor}", pontuacao);
            Assert.DoesNotContain(nota, objetos);
        }
    }

    [Fact]
    public void nota_some_depois_de_menos_15()
    {
        jogo.abrir("segundanista");
        // y 5 keeps it clear of the player; at 4 per second it moves 0.08 each frame.
        var nota = UnityEngine.Object.Instantiate(obj("notab"), new Vector3(-14.9f, 5, 0), Quaternion.identity);
        jogo.linha("2");
        Assert.Contains(nota, objetos);
        jogo.linha("1");
        Assert.DoesNotContain(nota, objetos);
    }

    // o cenário rola dir x velocidade por segundo; o chão em minx ou além pula 2 x difx
    [Fact]
    public void cenario_rola_e_chao_da_a_volta()
    {
        jogo.abrir("segundanista");
        var fundo = obj("fundo").transform;
        var x = fundo.position.x;
        jogo.linha("50");
        // 50 frames of 0.02 s make 1 s, which at 0.5 per second moves it by 0.5.
        Assert.Equal(x - 0.5f, fundo.position.x, 3);
        obj("chao1").transform.position.x = -40;
        obj("chao2").transform.position.x = -39.9f;
        jogo.linha("1");
        // chao1 moves 0.04 to -40.04, then, at minx or beyond, jumps 80 to 39.96; chao2 only moves
        // to -39.94.
        Assert.Equal(39.96f, obj("chao1").transform.position.x, 3);
        Assert.Equal(-39.94f, obj("chao2").transform.position.x, 3);
    }
}
