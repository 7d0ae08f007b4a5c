// o papel do motor: abre a cena, roda quadros e passa teclas e cliques lidos da entrada padrão
using System;
using UnityEngine;

var sair = false;
Application.quitting += () => sair = true;
jogo.abrir(args.Length > 0 ? args[0] : "inicio");
Console.WriteLine(jogo.tela());
string linha;
while (!sair && (linha = Console.ReadLine()) != null)
{
    jogo.linha(linha);
    if (!sair) Console.WriteLine(jogo.tela());
}
