/*
 * Builds each scene by name: criar empties the list of scripts and makes the named scene's
 * objects, attaching scripts through com, which adds the script and sets its fields by reflection,
 * private ones included. aluno makes the player with its pause and score panels, and lancador
 * makes the scrolling floor, the background, the four note templates and the generator to the
 * right. The scripts list is what jogo.linha searches for the method that a button word names, so
 * it must hold only the current scene's scripts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// as cenas do jogo, feitas pelo nome a partir das classes de src/, com os campos do inspetor
public static class cenas
{
    // os scripts da cena, para os cliques de botão
    public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    /// <summary>
    /// The player's "ground" mask is 1 &lt;&lt; 8 = 256 and the floor pieces sit on this layer, so
    /// the stub's Physics2D.Raycast with that mask meets only the floors.
    /// </summary>
    const int camadachao = 8;

    public static void criar(string nome)
    {
        // Engine.Load has already dropped the old objects, but their scripts still report
        // activeSelf true, so without this they would keep answering button words.
        scripts.Clear();
        // A name with no case builds nothing and the scene stays empty.
        switch (nome)
        {
            case "inicio":
                com<comando>(new GameObject("comando"), ("level", "menu"));
                break;
            case "menu":
            case "escolha":
                var inicial = new GameObject("painelmenuinicial");
                var opcoes = new GameObject("painelopcoes");
                // "menu" and "escolha" get the same objects; only the scene name differs.
                opcoes.SetActive(false);
                com<menuprincipal>(new GameObject("menu"), ("level", "escolha"), ("level1", "menu"), ("level2", "calouro"),
                    ("level3", "segundanista"), ("level4", "veterano"), ("painelmenuinicial", inicial), ("painelopcoes", opcoes));
                break;
            case "calouro":
                var calouro = aluno<jogador>();
                var animacao = calouro.gameObject.AddComponent<Animator>();
                // The Animator is added first so it can be set into the controller's
                // "playerAnimator" field, and the controller is then stored in the player's
                // playeranim.
                calouro.playeranim = com<playeranimationcontroller1>(calouro.gameObject, ("playerAnimator", animacao));
                lancador<confere>();
                break;
            case "segundanista":
                aluno<jogador2>();
                lancador<gerador2>();
                break;
            case "terceiranista":
                aluno<jogador3>();
                lancador<gerador>();
                break;
            case "veterano":
                // aluno runs first as the argument, and the player script it returns is handed to
                // the generator as its "pontuacao" field.
                lancador<confereveterano>(("pontuacao", aluno<jogador2>()));
                break;
        }
    }

    // o script T no objeto, com os campos pelo nome, privados também
    static T com<T>(GameObject o, params (string campo, object valor)[] campos) where T : MonoBehaviour, new()
    {
        var s = o.AddComponent<T>();
        scripts.Add(s);
        foreach (var (campo, valor) in campos)
            typeof(T).GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(s, valor);
        return s;
    }

    // rola o objeto para a esquerda
    static void rolar(GameObject o, float velocidade) => com<cenario>(o, ("dir", new Vector2(-1, 0)), ("velocidade", velocidade));

    // o jogador, com os painéis de pausa e de pontuação
    static T aluno<T>() where T : MonoBehaviour, new()
    {
        var o = new GameObject("jogador") { tag = "personagem" };
        o.transform.position = new Vector3(-3, -0.5f, 0);
        var pausa = new GameObject("pausa");
        pausa.SetActive(false);
        var painel = new GameObject("pontuacao");
        // Every T given to aluno must have all eight of these fields; "pontuac" gets the panel
        // object and "pontuacao" that panel's Text.
        var s = com<T>(o, ("ground", (LayerMask)(1 << camadachao)), ("pulo", 400f), ("distancia", 0.6f), ("speed", 5f),
            ("pausa", pausa), ("pontuac", painel), ("pontuacao", painel.AddComponent<Text>()), ("cena", "menu"));
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<BoxCollider2D>();
        return s;
    }

    // chão que rola e dá a volta, fundo, e o gerador à direita com as quatro notas
    static void lancador<T>(params (string, object)[] campos) where T : MonoBehaviour, new()
    {
        // Two pieces, 40 wide, at x 0 and 40, y -1.5, each with difx 40 and minx -40, scrolling
        // left at 2 per second.
        for (int i = 0; i < 2; i++)
        {
            var piso = new GameObject("chao" + (i + 1)) { layer = camadachao };
            piso.transform.position = new Vector3(40 * i, -1.5f, 0);
            piso.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
            com<chao>(piso, ("difx", 40f), ("minx", -40f));
            rolar(piso, 2);
        }
        rolar(new GameObject("fundo"), 0.5f);
        var notas = new[] { "notai", "notar", "notab", "notamb" }.Select(tag =>
        {
            var nota = new GameObject(tag) { tag = tag };
            // Inactive, the templates are skipped by the stub's Frame, Boxes and physics, so they
            // neither move nor collide; only copies act.
            nota.SetActive(false);
            com<quebranotas>(nota);
            rolar(nota, 4);
            nota.AddComponent<BoxCollider2D>();
            return nota;
        }).ToArray();
        var gerador = new GameObject("gerador");
        gerador.transform.position = new Vector3(12, -0.5f, 0);
        // The caller's extra fields are set first, then the templates and both times of 2.
        com<T>(gerador, campos.Concat(new (string, object)[] { ("notasprefabs", notas), ("tempo_inicial", 2f), ("tempo_notas", 2f) }).ToArray());
    }
}
