using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no stored settings and an empty log.</summary>
public abstract class Prova
{
    protected Prova()
    {
        PlayerPrefs.DeleteAll();
        Engine.log.Clear();
    }
}

/// <summary>Opens scenes through the host example and plays them with taps, as a user would.</summary>
static class Partita
{
    static bool registrata;

    public static void Apri(string scena, int seme = 1)
    {
        if (!registrata)
        {
            Scena.Registra();
            registrata = true;
        }
        Random.InitState(seme);
        Engine.LoadScene(scena);
        Engine.log.Clear();
    }

    /// <summary>Opens the match and runs it until the player is to act.</summary>
    public static void Avvia(int seme)
    {
        Apri("Gioco", seme);
        Program.Avanza(0);
    }

    public static T Trova<T>(string nome) => GameObject.Find(nome).GetComponent<T>();

    public static Mazzo Mazzo => Trova<Mazzo>("Mazzo");

    public static Gestore Gestore => Trova<Gestore>("Gestore");

    public static GameObject[] Carte(string tag) => GameObject.FindGameObjectsWithTag(tag);

    public static int Valore(GameObject carta) => int.Parse(carta.name.StartsWith("10") ? "10" : carta.name.Remove(1));

    public static bool Toccabile(GameObject oggetto) => oggetto.GetComponent<BoxCollider2D>().enabled;

    public static bool Visibile(string nome) => Trova<Graphic>(nome).color.a > 0;

    public static bool Suonato(string nome) => Engine.log.Contains("sound " + nome);

    public static void Tocca(GameObject oggetto)
    {
        Assert.True(Engine.Tap(oggetto), oggetto.name + " takes no tap");
        Engine.Run(0.5f);
    }

    /// <summary>The first two of the player's cards of equal value, or null.</summary>
    public static GameObject[] Coppia() =>
        Carte("Player").GroupBy(Valore).Where(g => g.Count() > 1).Select(g => g.Take(2).ToArray()).FirstOrDefault();

    public static void ScartaCoppie()
    {
        for (GameObject[] coppia; (coppia = Coppia()) != null;)
        {
            Tocca(coppia[0]);
            Tocca(coppia[1]);
        }
    }

    /// <summary>Draws from the opponent the first card it fans out, and sees it turn.</summary>
    public static void Pesca()
    {
        Tocca(Carte("Nemico").First(Toccabile));
        Engine.Run(0.5f);
    }

    /// <summary>Taps the player's card that pairs the one drawn.</summary>
    public static void Accoppia() => Tocca(Carte("Player").First(c => Valore(c) == Valore(Carte("Finish").Single())));
}
