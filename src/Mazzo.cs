/*
 * Runs one round of a pair-matching card game: it deals a pool of card prefabs between the player
 * and an opponent, then discards pairs and passes cards between the two hands. The first n entries
 * of carte are the live pool. After dealing, that pool is the opponent's hand, which appears on
 * screen only as anonymous card backs tagged "Nemico", while the player's cards are real instances
 * tagged "Player". Start fills the slot tables and starts distribuisci, which hands over to
 * RimuoviCoppieNemico; after that, pesca and RimuoviCoppieNemico2 start each other for as long as
 * the opponent keeps finding pairs. Gestore takes control at each hand-off, and the games counter
 * kept in PlayerPrefs decides who gets the first dealt card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mazzo : MonoBehaviour
{
    /// <summary>
    /// Count of live entries at the front of carte. Each removal shifts the tail one place left and
    /// decrements it, and pesca appends at index n and increments it. After dealing, it equals the
    /// number of opponent backs.
    /// </summary>
    public int n = 40;
    /// <summary>
    /// Games counter, read from PlayerPrefs and incremented in Start. Its parity picks who receives
    /// the first dealt card, and finepartita stores it back.
    /// </summary>
    private int partite;
    public AudioSource Scompari;
    public AudioSource ScompariNemico;
    public AudioSource suonodistribuisci;
    public AudioSource prendecarta;
    public AudioSource sconfitta;
    /// <summary>
    /// Card prefabs whose names are a value (one digit or "10") followed by one suit letter. Only
    /// indices below n are in play.
    /// </summary>
    public GameObject[] carte;
    /// <summary>
    /// Sprite swapped onto both piles and this object when the "Carte" preference is 1.
    /// </summary>
    public Sprite immagini;
    public GameObject mazzo1;
    public GameObject mazzo2;
    public GameObject ombra;
    public GameObject trova;
    public GameObject gestore;

    public GameObject scurisci;
    public GameObject turnomio;
    public GameObject turnoavv;

    public GameObject interstitial;
    public GameObject coppia;
    public GameObject trovato;
    public GameObject perso;
    public GameObject menu;
    public GameObject rigioca;
    public GameObject menu2;

    /// <summary>
    /// Twenty player slots laid out as four rows of five, indexed by deal order and reused by
    /// riposizionascelta.
    /// </summary>
    private Vector3[] posizioniiniziali;
    private Quaternion[] rotazioniiniziali;
    /// <summary>
    /// Opponent fan angles, indexed like posizioniinizialinemico.
    /// </summary>
    private Quaternion[] rotazioniinizialinemico;
    private Vector3[] posizioniinizialinemico;


    // Start is called before the first frame update
    void Start()
    {
        // Only the value 1 switches the pile artwork; any other value leaves the sprites as they
        // are.
        if (PlayerPrefs.GetInt("Carte") == 1)
        {
            mazzo1.GetComponent<SpriteRenderer>().sprite = immagini;
            mazzo2.GetComponent<SpriteRenderer>().sprite = immagini;
            gameObject.GetComponent<SpriteRenderer>().sprite = immagini;

        }

        partite = PlayerPrefs.GetInt("Partite");
        // Incremented here but saved only in finepartita, so a round that never reaches
        // finepartita does not advance the stored count.
        partite++;

        // Twenty entries are enough, because the 39 dealt cards split 20 and 19 between the hands.
        posizioniiniziali = new Vector3[20];
        rotazioniiniziali = new Quaternion[20];
        posizioniinizialinemico = new Vector3[20];
        rotazioniinizialinemico = new Quaternion[20];

        // Slot k sits at column k % 5 and row k / 5, with rows 1.45 apart; for example, slot 7 is
        // at x 0, y -2.05.
        posizioniiniziali[0] = new Vector3(-2, -3.5f, 0);
        posizioniiniziali[1] = new Vector3(-1, -3.5f, 0);
        posizioniiniziali[2] = new Vector3(0, -3.5f, 0);
        posizioniiniziali[3] = new Vector3(1, -3.5f, 0);
        posizioniiniziali[4] = new Vector3(2, -3.5f, 0);

        posizioniiniziali[5] = new Vector3(-2, -2.05f, 0);
        posizioniiniziali[6] = new Vector3(-1, -2.05f, 0);
        posizioniiniziali[7] = new Vector3(0, -2.05f, 0);
        posizioniiniziali[8] = new Vector3(1, -2.05f, 0);
        posizioniiniziali[9] = new Vector3(2, -2.05f, 0);

        posizioniiniziali[10] = new Vector3(-2, -0.6f, 0);
        posizioniiniziali[11] = new Vector3(-1, -0.6f, 0);
        posizioniiniziali[12] = new Vector3(0, -0.6f, 0);
        posizioniiniziali[13] = new Vector3(1, -0.6f, 0);
        posizioniiniziali[14] = new Vector3(2, -0.6f, 0);

        posizioniiniziali[15] = new Vector3(-2, 0.85f, 0);
        posizioniiniziali[16] = new Vector3(-1, 0.85f, 0);
        posizioniiniziali[17] = new Vector3(0, 0.85f, 0);
        posizioniiniziali[18] = new Vector3(1, 0.85f, 0);
        posizioniiniziali[19] = new Vector3(2, 0.85f, 0);


        // x steps by 0.2 from -2 to 1.8, while y dips to 3 in the middle and rises toward both
        // ends, so the backs form an arc.
        posizioniinizialinemico[0] = new Vector3(-2f, 3.7f, 0);
        posizioniinizialinemico[1] = new Vector3(-1.8f, 3.52f, 0);
        posizioniinizialinemico[2] = new Vector3(-1.6f, 3.37f, 0);
        posizioniinizialinemico[3] = new Vector3(-1.4f, 3.27f, 0);
        posizioniinizialinemico[4] = new Vector3(-1.2f, 3.19f, 0);
        posizioniinizialinemico[5] = new Vector3(-1f, 3.14f, 0);
        posizioniinizialinemico[6] = new Vector3(-0.8f, 3.10f, 0);
        posizioniinizialinemico[7] = new Vector3(-0.6f, 3.06f, 0);
        posizioniinizialinemico[8] = new Vector3(-0.4f, 3.03f, 0);
        posizioniinizialinemico[9] = new Vector3(-0.2f, 3, 0);
        posizioniinizialinemico[10] = new Vector3(0, 3, 0);
        posizioniinizialinemico[11] = new Vector3(0.2f, 3, 0);
        posizioniinizialinemico[12] = new Vector3(0.4f, 3.03f, 0);
        posizioniinizialinemico[13] = new Vector3(0.6f, 3.06f, 0);
        posizioniinizialinemico[14] = new Vector3(0.8f, 3.10f, 0);
        posizioniinizialinemico[15] = new Vector3(1, 3.14f, 0);
        posizioniinizialinemico[16] = new Vector3(1.2f, 3.19f, 0);
        posizioniinizialinemico[17] = new Vector3(1.4f, 3.27f, 0);
        posizioniinizialinemico[18] = new Vector3(1.6f, 3.37f, 0);
        posizioniinizialinemico[19] = new Vector3(1.8f, 3.52f, 0);

        // Player cards start upright; riposizionascelta later adds a small random tilt.
        rotazioniiniziali[0] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[1] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[2] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[3] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[4] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[5] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[6] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[7] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[8] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[9] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[10] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[11] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[12] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[13] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[14] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[15] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[16] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[17] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[18] = Quaternion.Euler(0, 0, 0);
        rotazioniiniziali[19] = Quaternion.Euler(0, 0, 0);

        // Slot k is turned by -50 + 5k degrees, so slot 10 is upright and the ends lean outward.
        rotazioniinizialinemico[0] = Quaternion.Euler(0, 0, -50);
        rotazioniinizialinemico[1] = Quaternion.Euler(0, 0, -45);
        rotazioniinizialinemico[2] = Quaternion.Euler(0, 0, -40);
        rotazioniinizialinemico[3] = Quaternion.Euler(0, 0, -35);
        rotazioniinizialinemico[4] = Quaternion.Euler(0, 0, -30);
        rotazioniinizialinemico[5] = Quaternion.Euler(0, 0, -25);
        rotazioniinizialinemico[6] = Quaternion.Euler(0, 0, -20);
        rotazioniinizialinemico[7] = Quaternion.Euler(0, 0, -15);
        rotazioniinizialinemico[8] = Quaternion.Euler(0, 0, -10);
        rotazioniinizialinemico[9] = Quaternion.Euler(0, 0, -5);
        rotazioniinizialinemico[10] = Quaternion.Euler(0, 0, 0);
        rotazioniinizialinemico[11] = Quaternion.Euler(0, 0, 5);
        rotazioniinizialinemico[12] = Quaternion.Euler(0, 0, 10);
        rotazioniinizialinemico[13] = Quaternion.Euler(0, 0, 15);
        rotazioniinizialinemico[14] = Quaternion.Euler(0, 0, 20);
        rotazioniinizialinemico[15] = Quaternion.Euler(0, 0, 25);
        rotazioniinizialinemico[16] = Quaternion.Euler(0, 0, 30);
        rotazioniinizialinemico[17] = Quaternion.Euler(0, 0, 35);
        rotazioniinizialinemico[18] = Quaternion.Euler(0, 0, 40);
        rotazioniinizialinemico[19] = Quaternion.Euler(0, 0, 45);

        // The deal runs as a coroutine so that its waits spread it over several seconds without
        // blocking Start.
        StartCoroutine("distribuisci");

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator distribuisci()
    {
        yield return new WaitForSeconds(0.5f);

        int cartanemico = 0, cartaamico = 0;

        // A back that flips over at (0, 2, 0) shows the one card taken out of play before dealing.
        GameObject retro = Instantiate(Resources.Load("Retro"), transform.position, transform.rotation) as GameObject;
        retro.GetComponent<Retro>().ruota = true;

        retro.GetComponent<Retro>().posizione = new Vector3(0, 2, 0);
        retro.GetComponent<Retro>().rotazione = Quaternion.Euler(0, 0, 0);

        // The integer Random.Range excludes its maximum, so j is one of 32, 33, 34 or 35.
        int j = Random.Range(32, 36);

        GameObject carta = Instantiate(carte[j], new Vector3(0, 2, 0), carte[j].transform.rotation);
        // Disabling the collider keeps this set-aside card from reacting to clicks during its two
        // seconds on screen.
        carta.GetComponent<BoxCollider2D>().enabled = false;

        retro.GetComponent<Retro>().nome = carta.name;

        // Removing it here takes the pool from 40 to 39 entries before dealing starts.
        for (int a = j; a < n - 1; a++)
        {
            carte[a] = carte[a + 1];
        }
        n--;

        yield return new WaitForSeconds(2f);

        // The vanish effect takes the card's place and scale before the card is destroyed.
        GameObject sparisci = Instantiate(Resources.Load("Sparisci"), carta.transform.position, carta.transform.rotation) as GameObject;

        sparisci.transform.localScale = carta.transform.localScale;

        Destroy(carta);

        // Sounds play only when the "Suoni" preference is 0.
        if (PlayerPrefs.GetInt("Suoni") == 0)
        {
            Scompari.Play();
        }

        yield return new WaitForSeconds(1f);

        // The 39 deals use up the whole remaining pool: 20 go to whoever is dealt first and 19 to
        // the other hand.
        for (int i = 0; i < 39; i++)
        {
            if (PlayerPrefs.GetInt("Suoni") == 0)
            {
                suonodistribuisci.GetComponent<AudioSource>().Play();
            }

            // The pile visuals disappear one by one over the last three deals.
            if (i == 36)
            {
                Destroy(mazzo2);
            }
            else if (i == 37)
            {
                Destroy(mazzo1);
            }
            else if (i == 38)
            {
                GetComponent<SpriteRenderer>().enabled = false;
                Destroy(ombra);
            }

            // With an even counter, the opponent gets the even deals (0, 2, …, 38, so 20 cards)
            // and the player gets 19. With an odd counter, the roles swap.
            if (partite % 2 == 0)
            {
                if (i % 2 == 0)
                {
                    // An opponent card is only a back. Nothing is taken from carte, so the entries
                    // left after dealing are exactly the opponent's hand.
                    retro = Instantiate(Resources.Load("Retro"),
                    transform.position, transform.rotation) as GameObject;

                    // Using the slot index as sorting order makes each back in the fan overlap the
                    // one to its left.
                    retro.GetComponent<SpriteRenderer>().sortingOrder = cartanemico;
                    retro.tag = "Nemico";

                    retro.GetComponent<Retro>().posizione = posizioniinizialinemico[cartanemico];
                    retro.GetComponent<Retro>().rotazione = rotazioniinizialinemico[cartanemico];
                    cartanemico++;
                }
                else
                {
                    retro = Instantiate(Resources.Load("Retro"),
                   transform.position, transform.rotation) as GameObject;

                    retro.GetComponent<Retro>().posizione = new Vector3(0, -3f, 0);
                    // ruota makes the back flip over and reveal the player's real card underneath.
                    retro.GetComponent<Retro>().ruota = true;
                    retro.GetComponent<SpriteRenderer>().sortingOrder = cartaamico;
                    retro.GetComponent<Retro>().posizione = posizioniiniziali[cartaamico];
                    retro.GetComponent<Retro>().rotazione = rotazioniiniziali[cartaamico];
                    // A random live entry is drawn and then shifted out, so the pool keeps only
                    // cards not yet given to the player.
                    j = Random.Range(0, n);
                    // The instance name gains the "(Clone)" suffix, which the later player-side
                    // name checks rely on.
                    carta = Instantiate(carte[j], posizioniiniziali[cartaamico], carte[j].transform.rotation);

                    retro.GetComponent<Retro>().nome = carta.name;
                    cartaamico++;

                    for (int a = j; a < n - 1; a++)
                    {
                        carte[a] = carte[a + 1];
                    }
                    n -= 1;

                }

            }
            else
            {
                if (i % 2 == 0)
                {
                    retro = Instantiate(Resources.Load("Retro"),
                        transform.position, transform.rotation) as GameObject;

                    retro.GetComponent<Retro>().posizione = new Vector3(0, -3f, 0);
                    retro.GetComponent<Retro>().ruota = true;

                    retro.GetComponent<SpriteRenderer>().sortingOrder = cartaamico;

                    retro.GetComponent<Retro>().posizione = posizioniiniziali[cartaamico];
                    retro.GetComponent<Retro>().rotazione = rotazioniiniziali[cartaamico];

                    j = Random.Range(0, n);
                    carta = Instantiate(carte[j], posizioniiniziali[cartaamico], carte[j].transform.rotation);
                    retro.GetComponent<Retro>().nome = carta.name;
                    cartaamico++;

                    for (int a = j; a < n - 1; a++)
                    {
                        carte[a] = carte[a + 1];
                    }
                    n -= 1;

                }
                else
                {

                    retro = Instantiate(Resources.Load("Retro"),
                    transform.position, transform.rotation) as GameObject;

                    retro.GetComponent<SpriteRenderer>().sortingOrder = cartanemico;
                    retro.tag = "Nemico";

                    retro.GetComponent<Retro>().posizione = posizioniinizialinemico[cartanemico];
                    retro.GetComponent<Retro>().rotazione = rotazioniinizialinemico[cartanemico];
                    cartanemico++;

                }

            }

            // At 0.2 seconds per card, the 39 deals take about 7.8 seconds.
            yield return new WaitForSeconds(0.2f);


        }

        trova.GetComponent<appari>().attiva = true;
        trova.GetComponent<appari>().enabled = true;

        // The opponent discards its pairs only after every card has been dealt.
        StartCoroutine("RimuoviCoppieNemico");

    }

    /// <summary>
    /// Discards every pair in the opponent's hand. For each index i, it scans the other indices for
    /// a card of equal value. On a match, it pauses, destroys two random opponent backs, shifts
    /// both entries out of carte and reruns index i.
    /// </summary>
    IEnumerator RimuoviCoppieNemico()
    {

        bool trovato = false;
        for (int i = 0; i < n; i++)
        {
            trovato = false;

            int valore1;
            // The value is the name minus its suit letter: "7C" becomes 7 by keeping one
            // character, and the four tens keep two characters to give 10.
            if (carte[i].name != "10B" && carte[i].name != "10C" && carte[i].name != "10D" && carte[i].name != "10S")
            {
                valore1 = int.Parse(carte[i].name.Remove(1));
            }
            else
            {
                valore1 = int.Parse(carte[i].name.Remove(2));
            }

            for (int j = 0; j < n; j++)
            {
                // Once trovato is set, the rest of the j loop is skipped, so each pass over i
                // removes at most one pair.
                if (!trovato)
                {
                    if (i != j)
                    {
                        int valore2;
                        if (carte[j].name != "10B" && carte[j].name != "10C" && carte[j].name != "10D" && carte[j].name != "10S")
                        {
                            valore2 = int.Parse(carte[j].name.Remove(1));
                        }
                        else
                        {
                            valore2 = int.Parse(carte[j].name.Remove(2));
                        }

                        if (valore1 == valore2)

                        {
                            // The one-second pause per pair makes each discard visible in turn.
                            yield return new WaitForSeconds(1f);

                            if (PlayerPrefs.GetInt("Suoni") == 0)
                            {
                                ScompariNemico.Play();
                            }

                            trovato = true;
                            // Backs do not carry card identities, so any two of them can be
                            // destroyed to show the discard.
                            GameObject[] cartenemiche = GameObject.FindGameObjectsWithTag("Nemico");

                            int numero = cartenemiche.Length;
                            int prima = Random.Range(0, numero);
                            int seconda;
                            // This loop can end only when there are at least two opponent backs.
                            // That holds while their count matches n and a pair has been found.
                            do
                            {
                                seconda = Random.Range(0, numero);
                            } while (prima == seconda);

                            GameObject sparisci1 = Instantiate(Resources.Load("Sparisci"), cartenemiche[prima].transform.position, cartenemiche[prima].transform.rotation) as GameObject;
                            sparisci1.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);

                            // Copying the sorting order keeps each effect at the same depth as the
                            // back it replaces.
                            sparisci1.GetComponent<SpriteRenderer>().sortingOrder = cartenemiche[prima].GetComponent<SpriteRenderer>().sortingOrder;

                            GameObject sparisci2 = Instantiate(Resources.Load("Sparisci"), cartenemiche[seconda].transform.position, cartenemiche[seconda].transform.rotation) as GameObject;
                            sparisci2.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);

                            sparisci2.GetComponent<SpriteRenderer>().sortingOrder = cartenemiche[seconda].GetComponent<SpriteRenderer>().sortingOrder;


                            Destroy(cartenemiche[prima]);
                            Destroy(cartenemiche[seconda]);
                            // When j > i, removing j first leaves index i unchanged. For example,
                            // with n = 5, i = 1 and j = 3: removing 3 makes n 4, and removing 1
                            // then makes n 3.
                            if (j > i)
                            {
                                for (int a = j; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n--;
                                for (int a = i; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n -= 1;
                            }
                            else
                            {
                                for (int a = j; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n--;
                                for (int a = i; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n -= 1;
                            }
                            // With i decreased, the loop's increment brings it back to the same
                            // index, which now holds the card shifted into that place.
                            i--;
                        }
                    }

                }
            }
        }

        // Tells Gestore that dealing and the first discard are finished.
        gestore.GetComponent<Gestore>().finedistribuzione = true;

        yield return new WaitForSeconds(1f);

        gestore.GetComponent<Gestore>().riposizionacartenemichebase();

        // If the player holds no pair either, Gestore is asked to check whether the round has
        // ended.
        if (!verificaesistenzacoppiegiocatore())
        {
            gestore.GetComponent<Gestore>().StartCoroutine("verificafine");
        }

    }

    /// <summary>
    /// Reports the pool as finished when it is empty or holds a single 9 of any suit. For example,
    /// n = 1 with "9C" gives true, and n = 1 with "4C" gives false.
    /// </summary>
    public bool verificafinecarte()
    {
        if (n == 0)
        {
            return true;
        }
        else if (n == 1)
        {
            if (carte[0].name == "9B" || carte[0].name == "9C" || carte[0].name == "9D" || carte[0].name == "9S")
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// Looks for any two player cards of equal value. Player instances carry the "(Clone)" suffix,
    /// so the ten check compares full clone names. With fewer than two cards it returns false, and
    /// the first match stops the search.
    /// </summary>
    public bool verificaesistenzacoppiegiocatore()
    {
        int valore1, valore2;
        bool esiste = false;
        GameObject[] cartegiocatore = GameObject.FindGameObjectsWithTag("Player");

        for (int i = 0; i < cartegiocatore.Length; i++)
        {
            if (!esiste)
            {
                if (cartegiocatore[i].name != "10B(Clone)" && cartegiocatore[i].name != "10C(Clone)" && cartegiocatore[i].name != "10D(Clone)" && cartegiocatore[i].name != "10S(Clone)")
                {
                    valore1 = int.Parse(cartegiocatore[i].name.Remove(1));
                }
                else
                {
                    valore1 = int.Parse(cartegiocatore[i].name.Remove(2));
                }

                for (int j = 0; j < cartegiocatore.Length; j++)
                {
                    if (!esiste)
                    {
                        if (i != j)
                        {
                            if (cartegiocatore[j].name != "10B(Clone)" && cartegiocatore[j].name != "10C(Clone)" && cartegiocatore[j].name != "10D(Clone)" && cartegiocatore[j].name != "10S(Clone)")
                            {
                                valore2 = int.Parse(cartegiocatore[j].name.Remove(1));
                            }
                            else
                            {
                                valore2 = int.Parse(cartegiocatore[j].name.Remove(2));
                            }

                            if (valore1 == valore2)
                            {
                                esiste = true;
                            }

                        }
                    }
                }
            }
        }

        return esiste;
    }


    /// <summary>
    /// Runs the same discard as RimuoviCoppieNemico after the opponent draws, and also records
    /// whether any pair was removed, which decides the next step.
    /// </summary>
    IEnumerator RimuoviCoppieNemico2()
    {

        bool trovato = false, rimosso = false;

        for (int i = 0; i < n; i++)
        {
            trovato = false;


            int valore1;
            if (carte[i].name != "10B" && carte[i].name != "10C" && carte[i].name != "10D" && carte[i].name != "10S")
            {
                valore1 = int.Parse(carte[i].name.Remove(1));
            }
            else
            {
                valore1 = int.Parse(carte[i].name.Remove(2));
            }

            for (int j = 0; j < n; j++)
            {
                if (!trovato)
                {
                    if (i != j)
                    {

                        int valore2;
                        if (carte[j].name != "10B" && carte[j].name != "10C" && carte[j].name != "10D" && carte[j].name != "10S")
                        {
                            valore2 = int.Parse(carte[j].name.Remove(1));
                        }
                        else
                        {
                            valore2 = int.Parse(carte[j].name.Remove(2));
                        }

                        if (valore1 == valore2)

                        {
                            // Set before the pause, so the flag counts a pair even when it is the
                            // last card change of the turn.
                            rimosso = true;

                            yield return new WaitForSeconds(1f);

                            if (PlayerPrefs.GetInt("Suoni") == 0)
                            {
                                ScompariNemico.Play();
                            }

                            trovato = true;
                            GameObject[] cartenemiche = GameObject.FindGameObjectsWithTag("Nemico");


                            int numero = cartenemiche.Length;
                            int prima = Random.Range(0, numero);
                            int seconda;

                            do
                            {
                                seconda = Random.Range(0, numero);
                            } while (prima == seconda);

                            GameObject sparisci1 = Instantiate(Resources.Load("Sparisci"), cartenemiche[prima].transform.position, cartenemiche[prima].transform.rotation) as GameObject;
                            sparisci1.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

                            sparisci1.GetComponent<SpriteRenderer>().sortingOrder = cartenemiche[prima].GetComponent<SpriteRenderer>().sortingOrder;

                            GameObject sparisci2 = Instantiate(Resources.Load("Sparisci"), cartenemiche[seconda].transform.position, cartenemiche[seconda].transform.rotation) as GameObject;
                            sparisci2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

                            sparisci2.GetComponent<SpriteRenderer>().sortingOrder = cartenemiche[seconda].GetComponent<SpriteRenderer>().sortingOrder;

                            Destroy(cartenemiche[prima]);
                            Destroy(cartenemiche[seconda]);

                            if (j > i)
                            {
                                for (int a = j; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n--;
                                for (int a = i; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n -= 1;

                            }
                            else
                            {
                                for (int a = j; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n--;
                                for (int a = i; a < n - 1; a++)
                                {
                                    carte[a] = carte[a + 1];
                                }
                                n -= 1;
                            }

                            i--;
                        }

                    }

                }
            }
        }

        // Destroy takes effect only at the end of the frame. The last pair is destroyed with no
        // wait before this search, so its two backs are still found here.
        GameObject[] rimanenti = GameObject.FindGameObjectsWithTag("Nemico");

        int carterimanenti = 0;

        // Subtracting 2 leaves out that last pair. Earlier pairs are already gone, because at
        // least one one-second wait followed each of them.
        if (rimosso)
            carterimanenti = rimanenti.Length - 2;
        else
            carterimanenti = rimanenti.Length;

        // There are three outcomes: a pair was removed and cards remain, so the opponent draws
        // again; no pair was removed, so play passes to the player; or the opponent's hand is
        // empty, so the round ends.
        if (rimosso && carterimanenti > 0)
        {

            gestore.GetComponent<Gestore>().riposizionacartenemichebase();

            gestore.GetComponent<Gestore>().riposizionacarte();

            yield return new WaitForSeconds(1f);

            // pesca ends by starting RimuoviCoppieNemico2 again, so the opponent keeps drawing for
            // as long as it finds pairs.
            StartCoroutine("pesca");


        }
        else if (carterimanenti > 0 && !rimosso)
        {

            // With no pair to discard, the opponent's backs are shuffled and the turn banner for
            // the player is shown.
            gestore.GetComponent<Gestore>().mischianemico();

            yield return new WaitForSeconds(1f);

            scurisci.GetComponent<Scurisci>().attiva = true;

            turnomio.GetComponent<appari>().attiva = true;
            turnomio.GetComponent<appari>().enabled = true;

            gestore.GetComponent<Gestore>().riposizionacartenemiche();

            gestore.GetComponent<Gestore>().riposizionacartebase();

        }
        else if (carterimanenti == 0)
        {

            // The opponent has run out of cards. The round ends and one card still held by the
            // player is moved to the centre, full size and not clickable.
            finepartita();
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().posizione = new Vector3(0, 0, 0);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().dimensione = new Vector3(1f, 1f, 0);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().rotazione = Quaternion.Euler(0, 0, 0);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().finito = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().sortingLayerName = "Seleziona";
            GameObject.FindGameObjectWithTag("Player").GetComponent<BoxCollider2D>().enabled = false;

            scurisci.GetComponent<Scurisci>().attiva = true;

            // Hides the opponent's turn banner so that it does not stay on screen over the defeat
            // message.
            turnoavv.GetComponent<appari>().attiva = false;
            if (PlayerPrefs.GetInt("Suoni") == 0)
            {
                sconfitta.Play();
            }
            perso.GetComponent<appari>().enabled = true;
            perso.GetComponent<appari>().attiva = true;
        }



    }

    /// <summary>
    /// Ends the round: it shows the menu and replay controls with raycasts enabled so they accept
    /// clicks, shows the interstitial, stops the music and saves the games counter.
    /// </summary>
    public void finepartita()
    {

        // menu2 is hidden, with menu and rigioca shown in its place.
        menu2.SetActive(false);
        menu.GetComponent<Image>().raycastTarget = true;
        menu.GetComponent<appari>().enabled = true;
        menu.GetComponent<appari>().attiva = true;

        rigioca.GetComponent<Image>().raycastTarget = true;
        rigioca.GetComponent<appari>().enabled = true;
        rigioca.GetComponent<appari>().attiva = true;


        interstitial.GetComponent<Interstitial>().mostra();

        // Looks up the background music object by its scene name "SottofondoGioco".
        GameObject.Find("SottofondoGioco").GetComponent<AudioSource>().Stop();

        // The saved value is the one incremented in Start, so the next round's Start reads it and
        // flips the dealing order.
        PlayerPrefs.SetInt("Partite", partite);
    }

    /// <summary>
    /// The player draws a random card from the opponent's hand. The card is shown at (0, 0.5) at
    /// scale 0.6, shifted out of the pool, and its instance name is returned.
    /// </summary>
    public string estrai()
    {
        int j = Random.Range(0, n);

        GameObject carta = Instantiate(carte[j], new Vector3(0, 0.5f, 0), carte[j].transform.rotation);
        carta.GetComponent<Carta>().posizione = new Vector3(0, 0.5f, 0);
        carta.transform.localScale = new Vector3(0.6f, 0.6f, 0);
        carta.GetComponent<Carta>().dimensione = new Vector3(0.6f, 0.6f, 0);

        carta.GetComponent<Carta>().inizio = false;

        // A drawn card other than a 9 gets attesa. Drawing a 9 instead disables clicks on every
        // opponent back.
        if (carta.name != "9B(Clone)" && carta.name != "9C(Clone)" && carta.name != "9D(Clone)" && carta.name != "9S(Clone)")
        {
            carta.GetComponent<Carta>().attesa = true;
        }
        else
        {
            GameObject[] nemici = GameObject.FindGameObjectsWithTag("Nemico");
            for (int i = 0; i < nemici.Length; i++)
            {
                nemici[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        // The "Seleziona" layer draws the drawn card above the hands.
        carta.GetComponent<SpriteRenderer>().sortingLayerName = "Seleziona";
        for (int a = j; a < n - 1; a++)
        {
            carte[a] = carte[a + 1];
        }
        n--;

        // The returned name includes the "(Clone)" suffix.
        return carta.name;
    }

    /// <summary>
    /// Shows the pair banners and lays out every player card in deal slots, clickable and
    /// selectable. There must be at most 20 player cards, the size of the slot table.
    /// </summary>
    public void riposizionascelta()
    {
        coppia.GetComponent<appari>().attiva = true;
        coppia.GetComponent<appari>().enabled = true;

        trovato.GetComponent<appari>().attiva = true;
        trovato.GetComponent<appari>().enabled = true;
        GameObject[] cartegiocatore = GameObject.FindGameObjectsWithTag("Player");

        for (int i = 0; i < cartegiocatore.Length; i++)
        {
            cartegiocatore[i].GetComponent<BoxCollider2D>().enabled = true;
            cartegiocatore[i].GetComponent<Carta>().attivaselezione = true;
            cartegiocatore[i].GetComponent<SpriteRenderer>().sortingLayerName = "Seleziona";
            // Slots follow the order FindGameObjectsWithTag returns, so a card may land in a
            // different slot than before.
            cartegiocatore[i].GetComponent<Carta>().posizione = posizioniiniziali[i];
            cartegiocatore[i].GetComponent<Carta>().finito = false;
            // The integer Random.Range gives a z tilt from -5 to 4 degrees.
            cartegiocatore[i].GetComponent<Carta>().rotazione = Quaternion.Euler(transform.rotation.x, transform.rotation.y, Random.Range(-5, 5));
        }

    }

    /// <summary>
    /// The opponent takes a random card from the player. The card is moved to (0, 1) at scale 0.6
    /// and flagged for destruction, its prefab is added to the pool, and the discard pass runs
    /// again.
    /// </summary>
    IEnumerator pesca()
    {

        yield return new WaitForSeconds(1f);

        if (PlayerPrefs.GetInt("Suoni") == 0)
        {
            prendecarta.Play();
        }

        GameObject[] giocatore = GameObject.FindGameObjectsWithTag("Player");

        int j = Random.Range(0, giocatore.Length);

        giocatore[j].GetComponent<Carta>().posizione = new Vector3(0, 1, 0);

        giocatore[j].GetComponent<Carta>().dimensione = new Vector3(0.6f, 0.6f, 0f);
        giocatore[j].transform.rotation = Quaternion.Euler(0, 0, 0);

        // The distruggi flag is left for the Carta component to act on.
        giocatore[j].GetComponent<Carta>().distruggi = true;


        // Stripping "(Clone)" turns "7B(Clone)" into "7B" and "10B(Clone)" into "10B". The prefab
        // is then loaded by that name from Resources, so the new pool entry has a plain name that
        // the value parsing can read.
        if (giocatore[j].name != "10B(Clone)" && giocatore[j].name != "10C(Clone)" && giocatore[j].name != "10D(Clone)" && giocatore[j].name != "10S(Clone)")
        {
            // Writing at index n needs carte to be longer than n. The old tail beyond n is
            // overwritten.
            carte[n] = Resources.Load(giocatore[j].name.Remove(2)) as GameObject;

        }
        else
        {
            carte[n] = Resources.Load(giocatore[j].name.Remove(3)) as GameObject;
        }
        n++;

        yield return new WaitForSeconds(1f);

        // The second wait lets the draw animation finish before the opponent looks for pairs
        // again.
        StartCoroutine("RimuoviCoppieNemico2");
    }



}
