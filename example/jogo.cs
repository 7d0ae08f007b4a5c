using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// entrada e tela do exemplo, sobre o motor substituto
public static class jogo
{
    // carrega a cena pelo nome e roda o primeiro quadro
    public static void abrir(string cena)
    {
        Engine.sceneBuilder = cenas.criar;
        Engine.Load(cena);
        Engine.Frame();
    }

    // uma linha: teclas, eixo, cliques de botão e quantos quadros rodar
    public static void linha(string texto)
    {
        int quadros = 1;
        var teclas = new List<KeyCode>();
        foreach (var palavra in texto.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (int.TryParse(palavra, out var n)) quadros = n;
            else if (palavra == "LeftArrow") Input.horizontal = -1;
            else if (palavra == "RightArrow") Input.horizontal = 1;
            else if (Enum.TryParse<KeyCode>(palavra, out var tecla)) teclas.Add(tecla);
            else // botão: o método público de um script ativo da cena
                foreach (var s in cenas.scripts.Where(s => s.gameObject.activeSelf).ToList())
                    s.GetType().GetMethod(palavra, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.Invoke(s, null);
        }
        for (int i = 0; i < quadros; i++)
        {
            if (i == 0) teclas.ForEach(Input.Press);
            Engine.Frame();
        }
        Input.horizontal = 0;
    }

    // a cena ativa e cada objeto ativo com posição, texto e animação
    public static string tela()
    {
        var cena = SceneManager.GetActiveScene();
        var objetos = cena.GetRootGameObjects().Where(o => o.activeSelf).Select(o =>
        {
            var p = o.transform.position;
            var s = string.Create(CultureInfo.InvariantCulture, $"{o.name} ({p.x:0.00}, {p.y:0.00})");
            if (o.GetComponent<Text>() is Text t) s += $" \"{t.text}\"";
            if (o.GetComponent<Animator>()?.state is string estado) s += " " + estado;
            return s;
        });
        return cena.name + ": " + string.Join("; ", objetos);
    }
}
