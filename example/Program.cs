using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: opens scene "Gioco" (or "GDPR"), then after each command runs the frames and prints
/// the screen as text. Commands: a sprite's number taps it, a button's name presses it,
/// "wait N" lets N seconds pass, "pause" sends OnApplicationPause(true), "quit" ends.
/// </summary>
public static class Program
{
    /// <summary>Game time after each command at least.</summary>
    const float Secondi = 3;
    static List<GameObject> sprite = new List<GameObject>();

    public static void Main(string[] args)
    {
        foreach (string argomento in args)
        {
            if (int.TryParse(argomento, out int seme))
            {
                UnityEngine.Random.InitState(seme);
            }
        }
        Scena.Registra();
        Engine.LoadScene(args.Contains("GDPR") ? "GDPR" : "Gioco");
        Avanza(Secondi);
        Console.WriteLine(Schermo());
        for (string riga; (riga = Console.ReadLine()) != null && riga.Trim() != "quit";)
        {
            string esito = Comando(riga.Trim());
            Console.WriteLine(esito ?? Schermo());
        }
    }

    /// <summary>Runs the command and the frames after it; returns what went wrong, or null.</summary>
    public static string Comando(string comando)
    {
        string[] parole = comando.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parole.Length == 2 && parole[0] == "wait" && float.TryParse(parole[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float secondi) && secondi >= 0)
        {
            Avanza(secondi);
            return null;
        }
        if (comando == "pause")
        {
            Engine.Pause(true);
        }
        else if (int.TryParse(comando, out int numero))
        {
            if (numero < 1 || numero > sprite.Count)
            {
                return "no sprite " + numero + " on the screen";
            }
            if (!Engine.Tap(sprite[numero - 1]))
            {
                return sprite[numero - 1].name + " takes no tap";
            }
        }
        else
        {
            GameObject pulsante = Pulsanti().FirstOrDefault(p => p.name == comando);
            if (pulsante == null)
            {
                return "unknown command or no such button on the screen: " + comando;
            }
            Scena.pulsanti[pulsante]();
        }
        Avanza(Secondi);
        return null;
    }

    /// <summary>Runs the given seconds, then on until a second has passed with no coroutine pending.</summary>
    public static void Avanza(float secondi)
    {
        Engine.Run(secondi);
        for (int quieti = 0, frame = 0; quieti < 60 && frame < 60 * 300; frame++)
        {
            quieti = Engine.busy ? 0 : quieti + 1;
            Engine.Frame();
        }
    }

    static IEnumerable<GameObject> Pulsanti() => Scena.pulsanti.Keys.Where(p => Engine.objects.Contains(p) && p.activeSelf
        && p.GetComponent<Graphic>().color.a > 0 && p.GetComponent<Graphic>().raycastTarget);

    static bool Visibile(GameObject oggetto)
    {
        SpriteRenderer renderer = oggetto.GetComponent<SpriteRenderer>();
        Quaternion q = oggetto.transform.rotation;
        // Z of the sprite's normal: near zero when it stands edge-on to the camera.
        float normale = 1 - 2 * (q.x * q.x + q.y * q.y);
        return oggetto.activeSelf && renderer != null && renderer.enabled && renderer.color.a > 0
            && Math.Abs(normale) > 0.05f && oggetto.transform.localScale.x != 0;
    }

    public static string Schermo()
    {
        List<string> righe = new List<string> { "== scene " + Engine.sceneName + ", " + Engine.time.ToString("0.0", CultureInfo.InvariantCulture) + " s ==" };
        foreach (IGrouping<string, string> voce in Engine.log.GroupBy(l => l))
        {
            righe.Add(voce.Key + (voce.Count() > 1 ? " x" + voce.Count() : ""));
        }
        Engine.log.Clear();
        List<string> ui = Engine.objects.Where(o => o.activeSelf && o.GetComponent<Graphic>() != null && o.GetComponent<Graphic>().color.a > 0
            && !Scena.pulsanti.ContainsKey(o)).Select(o => o.name).ToList();
        righe.Add("UI: " + (ui.Count > 0 ? string.Join(", ", ui) : "-"));
        righe.Add("buttons: " + (Pulsanti().Any() ? string.Join(", ", Pulsanti().Select(p => p.name)) : "-"));
        sprite = Engine.objects.Where(Visibile).ToList();
        for (int i = 0; i < sprite.Count; i++)
        {
            BoxCollider2D collider = sprite[i].GetComponent<BoxCollider2D>();
            Vector3 p = sprite[i].transform.position;
            righe.Add(string.Format(CultureInfo.InvariantCulture, "{0,3}. {1,-16} {2,-9} ({3:0.00}, {4:0.00}){5}", i + 1, sprite[i].name,
                sprite[i].tag, p.x, p.y, collider != null && collider.enabled ? "  tap" : "")
                + (sprite[i].GetComponent<Carta>()?.seleziona == true ? "  picked" : ""));
        }
        return string.Join(Environment.NewLine, righe);
    }
}
