using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity's editor would hold: the prefabs and the objects of the scenes
/// "Gioco" and "GDPR", built in code with the names and field wiring the scripts look for, and
/// the handlers their buttons call.
/// </summary>
public static class Scena
{
    public static readonly Dictionary<GameObject, Action> pulsanti = new Dictionary<GameObject, Action>();

    static GameObject Sprite(string nome, Vector3 posizione, float dimensione)
    {
        GameObject oggetto = new GameObject(nome);
        oggetto.AddComponent<SpriteRenderer>().sprite = new Sprite();
        oggetto.transform.position = posizione;
        oggetto.transform.localScale = new Vector3(dimensione, dimensione, dimensione);
        return oggetto;
    }

    static GameObject Prefab(string nome, float dimensione)
    {
        GameObject prefab = Sprite(nome, new Vector3(0, 0, 0), dimensione);
        Engine.AddPrefab(prefab);
        return prefab;
    }

    static T Grafica<T>(string nome, float alfa) where T : Graphic, new()
    {
        T grafica = new GameObject(nome).AddComponent<T>();
        grafica.color = new Color(1, 1, 1, alfa);
        return grafica;
    }

    /// <summary>A banner or an end button: hidden, faded in by its appari.</summary>
    static GameObject Appari<T>(string nome) where T : Graphic, new()
    {
        T grafica = Grafica<T>(nome, 0);
        grafica.raycastTarget = false;
        grafica.gameObject.AddComponent<appari>().enabled = false;
        return grafica.gameObject;
    }

    static GameObject Pulsante(GameObject pulsante, Action azione)
    {
        pulsanti[pulsante] = azione;
        return pulsante;
    }

    static AudioSource Suono(string nome) => new GameObject(nome).AddComponent<AudioSource>();

    /// <summary>Registers the prefabs Resources.Load finds and the scenes LoadScene builds.</summary>
    public static void Registra()
    {
        foreach (string valore in new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" })
        {
            foreach (string seme in new[] { "B", "C", "D", "S" })
            {
                GameObject carta = Prefab(valore + seme, 0.6f);
                carta.tag = "Player";
                carta.transform.rotation = Quaternion.Euler(0, 90, 0);
                carta.AddComponent<BoxCollider2D>();
                Carta script = carta.AddComponent<Carta>();
                script.immagine = new Sprite();
                script.enabled = false;
            }
        }
        GameObject retro = Prefab("Retro", 0.35f);
        retro.AddComponent<BoxCollider2D>().enabled = false;
        retro.AddComponent<Retro>().dimensione = new Vector3(0.35f, 0.35f, 0.35f);
        // The vanishing effect's art is not in this code: its placeholder shows nothing.
        Prefab("Sparisci", 1).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        Prefab("Coppa", 1);
        Engine.AddScene("Gioco", CostruisciGioco);
        Engine.AddScene("GDPR", CostruisciGDPR);
    }

    static void CostruisciGioco()
    {
        pulsanti.Clear();
        GameObject gestore = new GameObject("Gestore");
        GameObject mazzo = Sprite("Mazzo", new Vector3(0, 0.5f, 0), 0.35f);
        Gestore g = gestore.AddComponent<Gestore>();
        Mazzo m = mazzo.AddComponent<Mazzo>();

        GameObject scurisci = Sprite("Scurisci", new Vector3(0, 0, 0), 10);
        scurisci.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        scurisci.GetComponent<SpriteRenderer>().sortingLayerName = "Scurisci";
        scurisci.AddComponent<Scurisci>();

        GameObject transizione = Grafica<Image>("TransizioneAppari", 1).gameObject;
        transizione.SetActive(false);

        AudioSource sottofondo = Suono("SottofondoGioco");
        sottofondo.loop = true;
        sottofondo.Play();
        foreach (string nome in new[] { "Seleziona1", "Seleziona2", "Deseleziona1", "Deseleziona2" })
        {
            Suono(nome);
        }

        g.Scompari = m.Scompari = Suono("Scompari");
        g.sconfitta = m.sconfitta = Suono("sconfitta");
        g.toccaate = Suono("toccaate");
        g.vittoria = Suono("vittoria");
        g.musicavittoria = Suono("musicavittoria");
        g.bottoni = Suono("bottoni");
        g.sottofondo = sottofondo;
        m.ScompariNemico = Suono("ScompariNemico");
        m.suonodistribuisci = Suono("suonodistribuisci");
        m.prendecarta = Suono("prendecarta");

        g.mazzo = mazzo;
        g.scurisci = m.scurisci = scurisci;
        g.transizioneappari = transizione;
        g.trova = m.trova = Appari<Text>("trova");
        g.turnomio = m.turnomio = Appari<Text>("turnomio");
        g.turnoavv = m.turnoavv = Appari<Text>("turnoavv");
        g.coppia = m.coppia = Appari<Text>("coppia");
        g.Trovato = m.trovato = Appari<Text>("Trovato");
        g.vinto = Appari<Text>("vinto");
        g.perso = m.perso = Appari<Text>("perso");

        m.carte = new GameObject[40];
        for (int i = 0; i < 40; i++)
        {
            m.carte[i] = (GameObject)Resources.Load((i / 4 + 1) + "BCDS".Substring(i % 4, 1));
        }
        m.immagini = new Sprite();
        m.mazzo1 = Sprite("mazzo1", new Vector3(0.02f, 0.52f, 0), 0.35f);
        m.mazzo2 = Sprite("mazzo2", new Vector3(0.04f, 0.54f, 0), 0.35f);
        m.ombra = Sprite("ombra", new Vector3(0.05f, 0.45f, 0), 0.35f);
        m.gestore = gestore;
        m.interstitial = new GameObject("Interstitial");
        m.interstitial.AddComponent<Interstitial>();
        m.menu = Pulsante(Appari<Image>("Menu"), g.Menu);
        m.rigioca = Pulsante(Appari<Image>("Rigioca"), g.Rigioca);
        m.menu2 = Pulsante(Grafica<Image>("menu2", 1).gameObject, g.Menu);
    }

    static void CostruisciGDPR()
    {
        pulsanti.Clear();
        GDPR gdpr = new GameObject("GDPR").AddComponent<GDPR>();
        gdpr.TransizioneAppari = Grafica<Image>("TransizioneAppari", 1).gameObject;
        gdpr.TransizioneAppari.SetActive(false);
        Pulsante(Grafica<Image>("Ok", 1).gameObject, gdpr.Ok);
        Pulsante(Grafica<Image>("Dettagli", 1).gameObject, gdpr.Dettagli);
    }
}
