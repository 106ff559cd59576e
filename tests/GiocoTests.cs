/*
 * Plays a match through the Gioco scene using only taps, timed Engine.Run calls and
 * Program.Avanza, checking the deal, the discarding of pairs, the drawing turns and both endings.
 * Partita seeds Random per test, so the deal, and which side holds the nine, repeats; Prova clears
 * stored settings and the log first.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The match, job by job, played through the host's scene with taps.</summary>
public class GiocoTests : Prova
{
    /// <summary>
    /// Values of the cards the Mazzo still holds: only its first n slots count, each read from the
    /// card name by Partita.Valore.
    /// </summary>
    static int[] Valori(Mazzo mazzo) => mazzo.carte.Take(mazzo.n).Select(Partita.Valore).ToArray();

    /// <summary>
    /// The stored count of matches played decides which side gets the extra card: 0 deals the
    /// player 20 and the opponent 19, 1 deals 19 and 20, 39 in all once the nine is set aside.
    /// </summary>
    [Theory]
    [InlineData(0, 20)]
    [InlineData(1, 19)]
    public void LaDistribuzioneMostraIlNoveTolto_PoiDa39CarteAPartireDalLatoDellaPartita(int partite, int giocatore)
    {
        PlayerPrefs.SetInt("Partite", partite);
        Partita.Apri("Gioco");
        // At 2.3 s the one card tagged Player is the removed nine; by 12.2 s it is destroyed and
        // dealing is done.
        Engine.Run(2.3f);
        GameObject tolto = Partita.Carte("Player").Single();
        Assert.StartsWith("9", tolto.name);
        Assert.True(tolto.GetComponent<Carta>().finito);

        Engine.Run(9.9f);
        Assert.DoesNotContain(tolto, Engine.objects);
        GameObject[] mano = Partita.Carte("Player");
        Assert.Equal(giocatore, mano.Length);
        Assert.Equal(39 - giocatore, Partita.Carte("Nemico").Length);
        Assert.Equal(39 - giocatore, Partita.Mazzo.n);
        Assert.All(mano, c => Assert.True(c.GetComponent<Carta>().enabled));
        // The three nines left are split between the player's hand and the opponent's cards in
        // Mazzo.
        Assert.Equal(3, mano.Count(c => Partita.Valore(c) == 9) + Valori(Partita.Mazzo).Count(v => v == 9));
    }

    [Fact]
    public void LAvversarioScartaLeSueCoppie_ETanteCarteQuanteNeToglieDalMazzo()
    {
        Partita.Apri("Gioco");
        Engine.Run(12.2f);
        int prima = Partita.Mazzo.n;
        Program.Avanza(0);

        int[] valori = Valori(Partita.Mazzo);
        // Distinct values mean every pair went, an even number of cards, with one ScompariNemico
        // sound per pair: 19 cards holding 4 pairs leave 11 and four sounds.
        Assert.Equal(valori.Length, valori.Distinct().Count());
        Assert.True(valori.Length < prima && (prima - valori.Length) % 2 == 0);
        Assert.Equal(valori.Length, Partita.Carte("Nemico").Length);
        Assert.Equal(Enumerable.Repeat("sound ScompariNemico", (prima - valori.Length) / 2), Engine.log.Where(l => l.Contains("Nemico")));
        Assert.True(Partita.Visibile("trova"));
        Assert.All(Partita.Carte("Nemico"), c => Assert.True(c.transform.position.y >= 3 && c.transform.localScale.x < 0.31f));
    }

    [Fact]
    public void IlGiocatoreScartaUnaCoppia_DueCarteDiverseRestano_ToccarneUnaLaDeseleziona()
    {
        Partita.Avvia(1);
        // altre holds three of the player's cards whose values differ from the pair's and from one
        // another.
        GameObject[] coppia = Partita.Coppia();
        GameObject[] altre = Partita.Carte("Player").Where(c => Partita.Valore(c) != Partita.Valore(coppia[0]))
            .GroupBy(Partita.Valore).Select(g => g.First()).Take(3).ToArray();
        Gestore gestore = Partita.Gestore;

        foreach (GameObject carta in altre)
        {
            Partita.Tocca(carta);
        }
        Assert.All(altre, c => Assert.Contains(c, Engine.objects));
        Assert.Equal(3, gestore.carteselezionate);

        // A second tap deselects the card and the picks left move down: nomicarteselezionate holds
        // the second and third values then 0, and the third card now has slot 1.
        Partita.Tocca(altre[0]);
        Assert.False(altre[0].GetComponent<Carta>().seleziona);
        string[] scelte = Program.Schermo().Split('\n').Where(r => r.EndsWith("picked")).ToArray();
        Assert.True(scelte.Length == 2 && !scelte.Any(r => r.Contains(altre[0].name)));
        Assert.Equal(new[] { Partita.Valore(altre[1]), Partita.Valore(altre[2]), 0 }, gestore.nomicarteselezionate.Take(3));
        Assert.Equal(1, altre[2].GetComponent<Carta>().posizionevettore);
        Partita.Tocca(altre[1]);
        Partita.Tocca(altre[2]);

        // Both taps in one frame: the second waits for the first pick to be reported.
        Assert.True(Engine.Tap(coppia[0]) && Task.Run(() => Engine.Tap(coppia[1])).Wait(5000));
        Engine.Run(0.5f);
        Assert.False(Engine.objects.Contains(coppia[0]) || Engine.objects.Contains(coppia[1]));
        Assert.Equal(0, gestore.carteselezionate);
        Assert.True(Partita.Suonato("Scompari"));
    }

    [Fact]
    public void FiniteLeCoppie_SenzaIlNoveToccaAlGiocatore()
    {
        // Seed 2 keeps the nine out of the player's hand, so after the pairs the player draws: the
        // player's hand sinks below y -2.9 and takes no taps while the opponent's cards do.
        Partita.Avvia(2);
        Partita.ScartaCoppie();
        Program.Avanza(0);

        Assert.DoesNotContain(Partita.Carte("Player"), c => Partita.Valore(c) == 9);
        Assert.All(Partita.Carte("Player"), c => Assert.True(c.transform.position.y < -2.9f && !Partita.Toccabile(c)));
        Assert.All(Partita.Carte("Nemico"), c => Assert.True(Partita.Toccabile(c)));
        Assert.InRange(Partita.Trova<SpriteRenderer>("Scurisci").color.a, 0.45f, 0.55f);
        Assert.True(Partita.Visibile("turnomio"));
        Assert.False(Partita.Visibile("trova"));
    }

    [Fact]
    public void FiniteLeCoppie_ColNoveInManoPescaPrimaLAvversario()
    {
        // Seed 4 leaves the nine with the player, so the opponent draws first; 2.5 s of plain time
        // move one card across.
        Partita.Avvia(4);
        Partita.ScartaCoppie();
        int mano = Partita.Carte("Player").Length, nemici = Partita.Carte("Nemico").Length;
        Engine.Run(2.5f);

        Assert.True(Partita.Suonato("prendecarta"));
        Assert.Equal(mano - 1, Partita.Carte("Player").Length);
        Assert.Equal(nemici + 1, Partita.Carte("Nemico").Length);
        Assert.True(Partita.Visibile("turnoavv"));
        Assert.DoesNotContain(Partita.Carte("Nemico"), Partita.Toccabile);
    }

    [Fact]
    public void IlGiocatorePesca_UnaCartaAttendeLaCoppia_IlNoveVaInManoEGiocaLAvversario()
    {
        Partita.Avvia(1);
        Partita.ScartaCoppie();
        Program.Avanza(0);
        int nemici = Partita.Carte("Nemico").Length;

        // A drawn card that pairs is tagged Finish, held at (0, 0.5, 0) as the first pick, and
        // only the player's hand takes taps until its match is tapped.
        Partita.Pesca();
        GameObject pescata = Partita.Carte("Finish").Single();
        Assert.Equal(new Vector3(0, 0.5f, 0), pescata.transform.position);
        Assert.Equal(Partita.Valore(pescata), Partita.Gestore.nomicarteselezionate[0]);
        Assert.Equal(nemici - 1, Partita.Carte("Nemico").Length);
        Assert.DoesNotContain(Partita.Carte("Nemico"), Partita.Toccabile);
        Assert.False(Partita.Toccabile(pescata));
        Assert.True(Partita.Visibile("coppia"));
        Assert.All(Partita.Carte("Player"), c => Assert.True(Partita.Toccabile(c)));

        Partita.Accoppia();
        Assert.DoesNotContain(pescata, Engine.objects);
        Assert.Empty(Partita.Carte("Finish"));
        Program.Avanza(0);
        Assert.Equal(0, Partita.Carte("Player").Sum(c => c.transform.position.x), 3);
        Assert.All(Partita.Carte("Nemico"), c => Assert.True(Partita.Toccabile(c)));

        // Draws repeat while they give a Finish card; the loop ends on the draw that goes straight
        // into the hand, the nine, and the opponent plays.
        for (Partita.Pesca(); Partita.Carte("Finish").Any(); Partita.Pesca())
        {
            Partita.Accoppia();
            Program.Avanza(0);
        }
        Assert.Contains(Partita.Carte("Player"), c => Partita.Valore(c) == 9);
        Assert.DoesNotContain(Partita.Carte("Nemico"), Partita.Toccabile);
        Assert.True(Partita.Visibile("turnoavv"));
    }

    [Fact]
    public void LAvversarioPrendeScartaEPrendeAncora_FinoAlNove_PoiTornaIlTurno()
    {
        Partita.Avvia(14);
        Partita.ScartaCoppie();
        Program.Avanza(0);
        int mano;
        while (true)
        {
            // mano counts the hand plus the card about to be drawn; with the log cleared first,
            // both refer only to the last draw.
            mano = Partita.Carte("Player").Length + 1;
            Engine.log.Clear();
            Partita.Pesca();
            if (!Partita.Carte("Finish").Any())
            {
                break;
            }
            Partita.Accoppia();
            Program.Avanza(0);
        }
        Program.Avanza(0);

        Assert.DoesNotContain(Partita.Carte("Player"), c => Partita.Valore(c) == 9);
        Assert.Contains(9, Valori(Partita.Mazzo));
        // Each prendecarta sound is one card taken from the player, and each take but the last
        // yields a discarded pair: 3 takes leave mano - 3 cards and two ScompariNemico sounds.
        int prese = Engine.log.Count(l => l == "sound prendecarta");
        Assert.True(prese > 1, "prese " + prese);
        Assert.Equal(mano - prese, Partita.Carte("Player").Length);
        Assert.Equal(prese - 1, Engine.log.Count(l => l == "sound ScompariNemico"));
        Assert.Equal(Partita.Mazzo.n, Partita.Carte("Nemico").Length);
        Assert.All(Partita.Carte("Nemico"), c => Assert.True(Partita.Toccabile(c)));
    }

    [Fact]
    public void VittoriaCollUltimaCartaAccoppiata_LaCartaDellAvversarioSiGiraEVaViaConLaCoppa()
    {
        // Seed 11 leaves the player one card after a single draw and pair; it moves to the origin,
        // and the next advance wins.
        Partita.Avvia(11);
        Partita.ScartaCoppie();
        Program.Avanza(0);
        Partita.Pesca();
        Partita.Accoppia();
        Engine.Run(1);
        GameObject ultima = Partita.Carte("Player").Single();
        Assert.Equal(new Vector3(0, 0, 0), ultima.transform.position);
        Assert.True(ultima.GetComponent<Carta>().enabled);
        Program.Avanza(0);

        Assert.DoesNotContain(ultima, Engine.objects);
        Assert.Contains(Engine.objects, o => o.name == "Coppa(Clone)");
        Assert.True(Partita.Visibile("vinto"));
        Assert.True(Partita.Suonato("musicavittoria") && Partita.Suonato("vittoria"));
        Finepartita();
    }

    [Fact]
    public void SconfittaSeLAvversarioFinisceLeCarte_IlNoveDelGiocatoreVaAlCentro()
    {
        // With seed 3 the player draws and pairs until the loss caption shows, left holding only
        // the nine against an empty Mazzo.
        Partita.Avvia(3);
        Partita.ScartaCoppie();
        Program.Avanza(0);
        while (!Partita.Visibile("perso"))
        {
            Partita.Pesca();
            if (Partita.Carte("Finish").Any())
            {
                Partita.Accoppia();
            }
            Program.Avanza(0);
        }

        GameObject nove = Partita.Carte("Player").Single();
        Assert.Equal(9, Partita.Valore(nove));
        Assert.True(nove.transform.position == new Vector3(0, 0, 0));
        Assert.Equal(0, Partita.Mazzo.n);
        Assert.True(Partita.Suonato("sconfitta"));
        Assert.False(Partita.Suonato("vittoria"));
        Finepartita();
    }

    static void Finepartita()
    {
        Assert.True(Partita.Visibile("Menu") && Partita.Visibile("Rigioca"));
        Assert.True(Partita.Trova<UnityEngine.UI.Image>("Rigioca").raycastTarget);
        Assert.Null(GameObject.Find("menu2"));
        Assert.Contains(Engine.log, l => l.StartsWith("interstitial ad shown"));
        Assert.False(Partita.Trova<AudioSource>("SottofondoGioco").isPlaying);
        // Prova cleared the stored count, so finishing one match raises it to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Partite"));
        Assert.DoesNotContain("Sparisci", Program.Schermo());
    }

    [Fact]
    public void RigiocaRicaricaUnaPartitaNuovaCheDaPrimaAllAltroLato_MenuCaricaIlMenu()
    {
        Partita.Avvia(11);
        Partita.ScartaCoppie();
        Program.Avanza(0);
        Partita.Pesca();
        Partita.Accoppia();
        Program.Avanza(0);
        GameObject mazzo = GameObject.Find("Mazzo");

        // The Rigioca button's action is called directly; 1.1 s later Gioco has been reloaded with
        // a new Mazzo object.
        Scena.pulsanti.Single(p => p.Key.name == "Rigioca").Value();
        Engine.Run(1.1f);
        Assert.Equal("Gioco", Engine.sceneName);
        Assert.NotSame(mazzo, GameObject.Find("Mazzo"));
        Engine.Run(11.9f);
        // With one match now stored the player is dealt 19, as in the first test.
        Assert.Equal(19, Partita.Carte("Player").Length);

        // The menu2 command returns null and leaves the Menu scene with no objects.
        Assert.Null(Program.Comando("menu2"));
        Assert.Equal("Menu", Engine.sceneName);
        Assert.Empty(Engine.objects);
    }
}
