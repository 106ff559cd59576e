/*
 * Covers the screens around the match: the consent screen and its route to Sponsor, the
 * interstitial's delay, the notification on pause, the stored sound, music and card settings, and
 * two effects on text and scale, each driven by Engine.Run, Engine.Frame or Program.Comando.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The consent screen, the ad, the notification, the settings and the captions.</summary>
public class SchermateTests : Prova
{
    [Fact]
    public void IlConsensoSiSalvaEPortaAlloSponsor_DettagliApreLaPolitica_PoiSiSalta()
    {
        Partita.Apri("GDPR");
        Assert.Null(Program.Comando("Dettagli"));
        Assert.Contains("Application.OpenURL https://policies.google.com/technologies/partner-sites?hl=it", Engine.log);
        // Opening the details page stores no consent.
        Assert.Equal(0, PlayerPrefs.GetInt("GDPR"));

        Scena.pulsanti.Single(p => p.Key.name == "Ok").Value();
        // After Ok the consent is stored and the transition runs, but the scene changes only
        // between 0.9 and 1.1 s.
        Engine.Run(0.9f);
        Assert.Equal(1, PlayerPrefs.GetInt("GDPR"));
        Assert.True(GameObject.Find("TransizioneAppari").activeSelf);
        Assert.Equal("GDPR", Engine.sceneName);
        Engine.Run(0.2f);
        Assert.Equal("Sponsor", Engine.sceneName);

        // Stored settings persist within a test, so a second open of GDPR goes to Sponsor after
        // one frame.
        Partita.Apri("GDPR");
        Engine.Frame();
        Assert.Equal("Sponsor", Engine.sceneName);
    }

    [Fact]
    public void LInterstitialSiCaricaAlRisveglio_SiMostraDopoTreDecimi()
    {
        Partita.Apri("Gioco");
        Interstitial interstitial = Partita.Trova<Interstitial>("Interstitial");
        Assert.True(interstitial.interstitial.IsLoaded());

        interstitial.mostra();
        // mostra shows the ad about 0.3 s later: nothing by 0.25 s, logged by 0.35 s, and a second
        // call shows it again.
        Engine.Run(0.25f);
        Assert.Empty(Engine.log);
        Engine.Run(0.1f);
        Assert.Contains("interstitial ad shown (ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX)", Engine.log);

        interstitial.mostra();
        Engine.Run(0.35f);
        Assert.Equal(2, Engine.log.Count(l => l.StartsWith("interstitial ad shown")));
    }

    [Fact]
    public void InPausaPartLaNotifica()
    {
        Partita.Apri("Gioco");
        // Pause(false) alone logs nothing; the notification is sent only on the pause command.
        Engine.Pause(false);
        Assert.Empty(Engine.log);

        Assert.Null(Program.Comando("pause"));
        Assert.Contains("AndroidJavaObject com.zeljkosassets.notifications.Notifier.sendNotification(Ciuccio, Notifica!, Tenta la fortuna, gioca una partita!, 10)", Engine.log);
    }

    [Fact]
    public void LeImpostazioni_SuoniSpenti_MusicaSpenta_CarteAlternative()
    {
        PlayerPrefs.SetInt("Suoni", 1);
        PlayerPrefs.SetInt("Musica", 1);
        PlayerPrefs.SetInt("Carte", 1);
        Partita.Apri("Gioco");
        Engine.Run(2.3f);
        Assert.Same(Partita.Mazzo.immagini, GameObject.Find("mazzo1").GetComponent<SpriteRenderer>().sprite);
        GameObject nove = Partita.Carte("Player").Single();
        Assert.Same(nove.GetComponent<Carta>().immagine, nove.GetComponent<SpriteRenderer>().sprite);

        // No sound is logged over these 10 s; the one entry is the looping background, started
        // while loading before Apri cleared the log, being stopped.
        Engine.Run(10);
        Assert.Equal(new[] { "stopped SottofondoGioco" }, Engine.log);
        Assert.False(Partita.Trova<AudioSource>("SottofondoGioco").isPlaying);
    }

    [Fact]
    public void LaDidascaliaLampeggiaMentreAttiva_PoiSvanisceESiSpegne()
    {
        GameObject testo = new GameObject("Didascalia");
        Text text = testo.AddComponent<Text>();
        CompariTesto compari = testo.AddComponent<CompariTesto>();
        lampeggio lampeggio = testo.AddComponent<lampeggio>();
        compari.attiva = true;
        float minimo = 1, massimo = 0;
        for (int i = 0; i < 240; i++)
        {
            Engine.Frame();
            minimo = System.Math.Min(minimo, text.color.a);
            massimo = System.Math.Max(massimo, text.color.a);
        }
        // The caption is centred at half of Screen.width, 540 here, and blinks between about half
        // and full alpha; once attiva is off it fades to 0 within a second and both components
        // disable themselves.
        Assert.Equal(Screen.width / 2, testo.transform.position.x);
        Assert.InRange(minimo, 0.48f, 0.52f);
        Assert.InRange(massimo, 1, 1.02f);

        compari.attiva = false;
        Engine.Run(1);
        Assert.False(lampeggio.enabled);
        Assert.True(text.color.a <= 0);
        Assert.False(compari.enabled);
        Object.Destroy(testo);
    }

    [Fact]
    public void LampeggiaPulsaLaScalaSenzaDerivare()
    {
        GameObject oggetto = new GameObject("Lampeggia");
        oggetto.AddComponent<Lampeggia>();
        float minimo = 1, massimo = 1;
        for (int i = 0; i < 600; i++)
        {
            Engine.Frame();
            minimo = System.Math.Min(minimo, oggetto.transform.localScale.x);
            massimo = System.Math.Max(massimo, oggetto.transform.localScale.x);
        }

        // Over 600 frames the scale comes back to about 1 and peaks between 1.1 and 1.2, so it
        // does not drift.
        Assert.InRange(minimo, 0.99f, 1);
        Assert.InRange(massimo, 1.1f, 1.2f);
        Object.Destroy(oggetto);
    }
}
