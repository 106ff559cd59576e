/*
 * Drives one playing card through frame-by-frame animations picked by its flags: a splash-screen
 * flip and sway (attesa), a deal-in flip and shrink (inizio), a glide to a target pose (inizio
 * false), or a glide, turn and swap for a Retro back object (distruggi). A click, handled by the
 * OnMouseDown coroutine, toggles seleziona. Update then enlarges the selected card, sways it and,
 * once per selection, writes its numeric value into the Gestore object's nomicarteselezionate
 * array and asks Gestore to check the pair. Deselecting calls Gestore's rimuovi or rimuovi2 with
 * the slot saved in posizionevettore, and the attendi flags of all Player-tagged cards are used to
 * queue clicks one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Carta : MonoBehaviour
{
    //SE TRUE LA CARTA HA COMINCIATO L'INIZIO, ALTRIMENTI HA COMINCIATO LA RIMOZIONE.
    public bool inizio = true;

    //DA ASSEGNARE NELL'EDITOR PER CAMBIARE L'IMMAGINE.
    public Sprite immagine;
    //POSIZIONE-ROTAZIONE-DIMENSIONE FINALI.
    public Quaternion rotazione;
    /// <summary>
    /// Target position that the inizio false and distruggi branches lerp toward each frame;
    /// dimensione below is the matching target scale and rotazione the target rotation.
    /// </summary>
    public Vector3 posizione;
    public Vector3 dimensione;

    //DICE SE C'E' UN'ALTRA CARTA IN MOVIMENTO.
    public bool attendi;
    //POSIZIONE DELLA CARTA IN ESAME NEL VETTORE PRESENTE IN GESTORE.
    public int posizionevettore;

    //DICE SE L'ANIMAZIONE E' FINITA.
    public bool finito;
    //DICE SE CANCELLARSI.
    public bool distruggi;
    //DICE SE IL COUNTER SEGNALATO IN GESTORE E' STATO AUMENTATO.
    private bool aggiungi;

    //DIRE SE LA CARTA E' SELEZIONATA.
    public bool seleziona = false;
    /// <summary>
    /// Read only when inizio is false, where it lets a selected card sway and enlarge and an
    /// unselected one shrink back; in inizio true mode the click animation runs without it.
    /// </summary>
    public bool attivaselezione;

    //DICE SE STA FACENDO IL GIRO DELLE CARTE COME SPLASH SCREEN.
    public bool attesa;

    //DICE SE LA CARTA HA GIA' SUPERATO DA UNA DIREZIONE.
    private bool cambiadirezione;

    private bool posizionato;

    //HA LA ROTAZIONE INIZIALE DELLA CARTA.
    private float rotazioneiniziale;

    /// <summary>
    /// Runs once before the first Update, so rotazioneiniziale holds the pose the sway in Update
    /// rocks around.
    /// </summary>
    void Start()
    {
        //SE ABILITATI, CARICA GLI SKIN DELLE CARTE.
        if (PlayerPrefs.GetInt("Carte") == 1)
        {
            GetComponent<SpriteRenderer>().sprite = immagine;
        }

        //CACCIA ROTAZIONE INIZIALE, SENZA WAIT.
        rotazioneiniziale = this.transform.rotation.z;
    }
    void Update()
    {


        //SE INIZIO E' TRUE, LA CARTA HA COMINCIATO L'INIZIO.
        if (attesa == false)
        {

            if (distruggi == false)
            {

                //INIZIO CONDIZIONALE CON L'ANIMAZIONE DI INIZIO.
                if (inizio == true)
                {

                    // Deal-in: turns about y at 1000 degrees per second until the quaternion's y
                    // component is 0 or below, then shrinks x and y by one unit per second down to
                    // 0.35.
                    if (finito == false)
                    {
                        //SE LA CARTA IN RAPPORTO ALLA ROTAZIONE NON E' GIRATA, CONTINUA L'INIZIO.
                        if (this.transform.rotation.y > 0)
                        {
                            this.transform.Rotate(0, -1000 * Time.deltaTime, 0);
                            //SE LA CARTA HA GIRATO, INIZIO ALTRIMENTI SEGUITA.
                        }
                        else
                        {

                            if (this.transform.localScale.x > 0.35)
                            {
                                // Subtracting deltaTime per frame stops just under 0.35, e.g. from
                                // 0.3502 with deltaTime 0.016 it lands at 0.3342, and the next
                                // frame sets finito.
                                this.transform.localScale -= new Vector3(Time.deltaTime, Time.deltaTime);
                            }
                            else
                            {

                                // Ending the deal-in gives a random integer tilt on z; the int
                                // overload of Random.Range excludes 5, so the tilt is -5 to 4
                                // degrees. rotazioneiniziale was read in Start, before this tilt,
                                // so the sway is not centred on it.
                                finito = true;
                                this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, this.transform.rotation.y, UnityEngine.Random.Range(-5, 5));
                            }
                        }
                    }
                    //DOPO AVER COMINCIATO L'INIZIO ANIMAZIONE DEL CLICK

                    //SE LA CARTA SELEZIONATA
                    if (seleziona == true && finito == true)
                    {

                        //RIMBALZO MUOVENTE
                        if (this.transform.rotation.z >= rotazioneiniziale + 0.02f && cambiadirezione == true)
                        {
                            // Reaching the upper bound flips to the downward swing;
                            // cambiadirezione starts false, so a freshly selected card first
                            // swings toward negative z at 50 degrees per second until it reaches
                            // rotazioneiniziale - 0.02.
                            cambiadirezione = false;
                        }
                        else if (cambiadirezione == true)
                        {
                            transform.Rotate(new Vector3(0f, 0f, 50f * Time.deltaTime));
                        }

                        if (this.transform.rotation.z <= rotazioneiniziale - 0.02f && cambiadirezione == false)
                        {
                            cambiadirezione = true;
                        }
                        else if (cambiadirezione == false)
                        {
                            transform.Rotate(new Vector3(0f, 0f, -50f * Time.deltaTime));
                        }

                        //GINGANDO ESATTAMENTE ROTAZIONEINIZIALE-0.2f E ROTAZIONEINIZIALE+0.2F ESEGUO L'INGRANDIMENTO.
                        if (this.transform.localScale.x < 0.4)
                        {
                            // Grows by one unit per second until x reaches 0.4; registration with
                            // Gestore waits until the card has reached this size.
                            this.transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime);
                        }
                        else
                        {

                            //DECIDO SE L'AGGIUNTA DEL COUNTER E DELLE CARTE SELEZIONATE PER GESTORE VIENE FATTA.
                            if (aggiungi == false)
                            {

                                int valore = 0;
                                // The value comes from the object name: for 7C(Clone), Remove(1)
                                // keeps 7, while the four 10 clones keep two characters, giving
                                // 10. Any other name must begin with a digit or int.Parse throws.
                                if (this.name != "10B(Clone)" && this.name != "10C(Clone)" && this.name != "10D(Clone)" && this.name != "10S(Clone)")
                                {
                                    valore = int.Parse(this.name.Remove(1));
                                }
                                else
                                {
                                    valore = int.Parse(this.name.Remove(2));
                                }



                                // Writes valore into the slot indexed by Gestore's
                                // carteselezionate, then saves that index in posizionevettore and
                                // post-increments the counter: with carteselezionate at 1, the
                                // value goes to slot 1, posizionevettore becomes 1 and the counter
                                // becomes 2.
                                GameObject.Find("Gestore").GetComponent<Gestore>().nomicarteselezionate[GameObject.Find("Gestore").GetComponent<Gestore>().carteselezionate] = valore;
                                posizionevettore = GameObject.Find("Gestore").GetComponent<Gestore>().carteselezionate++;

                                // Called only after the array and counter are updated, so the pair
                                // check already sees this card.
                                GameObject.Find("Gestore").GetComponent<Gestore>().verificacoppia();




                                // Stops repeated registration on later frames while the card stays
                                // selected; OnMouseDown clears it on the next selection.
                                aggiungi = true;
                            }
                        }
                    }
                    else if (seleziona == false && finito == true)
                    {
                        //INIZIA LA FASE DI RIMPICCIOLIMENTO
                        if (this.transform.localScale.x > 0.35)
                        {
                            // A deselected card shrinks back toward the 0.35 resting size at the
                            // same rate it grew.
                            this.transform.localScale -= new Vector3(Time.deltaTime, Time.deltaTime);
                        }
                    }

                    //PARTE FINALE IF DI INIZIO.
                }

                //PARTE INIZIALE AL 99% COPIA E INCOLLA DI PARTE FINALE INIZIO=TRUE PERO' ADATTATO A INIZIO=FALSE
                else if (inizio == false)
                {

                    // Unlike the deal-in, position, scale and rotation ease toward the target
                    // fields together, while the y turn runs at 500 degrees per second.
                    if (finito == false)
                    {
                        //SE LA CARTA IN RAPPORTO ALLA ROTAZIONE NON E' GIRATA, CONTINUA DISTRUGGI.
                        if (this.transform.rotation.y > 0)
                        {
                            this.transform.Rotate(0, -500 * Time.deltaTime, 0);
                        }

                        //AGGIUNGO LA POSIZIONAMENTO.

                        transform.position = Vector3.Lerp(transform.position, posizione, 20f * Time.deltaTime);
                        // A lerp factor of 20 * deltaTime closes about a third of the remaining
                        // gap per frame at 60 frames per second (20 / 60), so each value
                        // approaches its target quickly but never lands exactly by arithmetic
                        // alone.
                        transform.localScale = Vector3.Lerp(transform.localScale, dimensione, 20f * Time.deltaTime);
                        transform.rotation = Quaternion.Lerp(transform.rotation, rotazione, 20f * Time.deltaTime);


                        //SE LA CARTA HA GIRATO-SCALATO-POSIZIONATO...
                        if (this.transform.position == posizione)
                        {
                            // Unity's == on Vector3 and Quaternion allows a tiny tolerance, which
                            // is what lets the lerps above finish; finito stays false until
                            // position, scale and rotation all match.
                            if (this.transform.rotation.y <= 0 && this.transform.localScale == dimensione && this.transform.rotation == rotazione)
                            {
                                finito = true;
                            }
                        }
                    }
                    //del click
                    if (attivaselezione == true)
                    {
                        //SE LA CARTA SELEZIONATA
                        if (seleziona == true)
                        {

                            //RIMBALZO MUOVENTE
                            if (this.transform.rotation.z >= rotazioneiniziale + 0.02f && cambiadirezione == true)
                            {
                                cambiadirezione = false;
                            }
                            else if (cambiadirezione == true)
                            {
                                transform.Rotate(new Vector3(0f, 0f, 50f * Time.deltaTime));
                            }

                            if (this.transform.rotation.z <= rotazioneiniziale - 0.02f && cambiadirezione == false)
                            {
                                cambiadirezione = true;
                            }
                            else if (cambiadirezione == false)
                            {
                                transform.Rotate(new Vector3(0f, 0f, -50f * Time.deltaTime));
                            }

                            //GINGANDO ESATTAMENTE ROTAZIONEINIZIALE-0.2f E ROTAZIONEINIZIALE+0.2F ESEGUO L'INGRANDIMENTO.
                            if (this.transform.localScale.x < 0.4)
                            {
                                this.transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime);
                            }
                            else
                            {

                                //DECIDO SE L'AGGIUNTA DEL COUNTER E DELLE CARTE SELEZIONATE PER GESTORE VIENE FATTA.
                                if (aggiungi == false)
                                {

                                    int valore = 0;
                                    if (this.name != "10B(Clone)" && this.name != "10C(Clone)" && this.name != "10D(Clone)" && this.name != "10S(Clone)")
                                    {
                                        valore = int.Parse(this.name.Remove(1));
                                    }
                                    else
                                    {
                                        valore = int.Parse(this.name.Remove(2));
                                    }

                                    GameObject.Find("Gestore").GetComponent<Gestore>().nomicarteselezionate[GameObject.Find("Gestore").GetComponent<Gestore>().carteselezionate] = valore;
                                    posizionevettore = GameObject.Find("Gestore").GetComponent<Gestore>().carteselezionate++;
                                    // Same registration as the inizio true branch, but the pair
                                    // check goes to verificacoppia2, matching the rimuovi2 call
                                    // OnMouseDown makes for this mode.
                                    GameObject.Find("Gestore").GetComponent<Gestore>().verificacoppia2();




                                    aggiungi = true;
                                }
                            }
                        }
                        else if (this.transform.localScale.x > 0.35)
                        {
                            this.transform.localScale -= new Vector3(Time.deltaTime, Time.deltaTime);
                        }
                    }

                }


            }
            else
            {
                // Removal path: the card glides to posizione and dimensione without easing its
                // rotation, and the turn below starts only once x and y are each within 0.05 of
                // the target.
                transform.position = Vector3.Lerp(transform.position, posizione, 20f * Time.deltaTime);
                transform.localScale = Vector3.Lerp(transform.localScale, dimensione, 20f * Time.deltaTime);

                if (Mathf.Abs(this.transform.position.x - posizione.x) <= 0.05f)
                {
                    if (Mathf.Abs(this.transform.position.y - posizione.y) <= 0.05f)
                    {

                        // Turns about y at 500 degrees per second until it is edge-on at 90
                        // degrees, about 0.18 s from flat, and then replaces itself with a Retro
                        // object.
                        if (this.transform.rotation.eulerAngles.y < 90)
                        {
                            this.transform.Rotate(0, 500 * Time.deltaTime, 0);
                        }
                        else
                        {
                            //prefab retro

                            GameObject Avversario = (GameObject)Instantiate(Resources.Load("Retro"), new Vector3(0f, 1f, 0f), Quaternion.Euler(0f, 90f, 0f));
                            // The Retro instance starts edge-on (y at 90) at scale 0.6, gets
                            // identity as its target rotation and has posa set; it is tagged
                            // Nemico, so the Player scan in OnMouseDown does not include it.
                            Avversario.transform.localScale = new Vector3(0.6f, 0.6f, 0f);

                            Avversario.GetComponent<Retro>().rotazione = Quaternion.Euler(0f, 0f, 0f);
                            Avversario.GetComponent<Retro>().dimensione = new Vector3(0.6f, 0.6f, 0f);

                            Avversario.GetComponent<Retro>().posa = true;

                            Avversario.tag = "Nemico";
                            Avversario.GetComponent<SpriteRenderer>().sortingLayerName = "Default";


                            // Destroying the card ends its Update, leaving the Retro object in its
                            // place.
                            Destroy(this.gameObject);
                        }
                    }

                }
            }
        }
        //FINE DI SPLASH SCREEN.
        else
        {
            // Splash-screen mode: turns face-up at 500 degrees per second, then sways without end;
            // it never scales and never reports to Gestore.
            if (finito == false)
            {
                //SE LA CARTA IN RAPPORTO ALLA ROTAZIONE NON E' GIRATA, CONTINUA L'INIZIO.
                if (this.transform.rotation.y > 0)
                {
                    this.transform.Rotate(0, -500 * Time.deltaTime, 0);

                }
                else
                {
                    finito = true;
                }
            }
            else
            {
                //RIMBALZO MUOVENTE
                if (this.transform.rotation.z >= rotazioneiniziale + 0.02f && cambiadirezione == true)
                {
                    cambiadirezione = false;
                }
                else if (cambiadirezione == true)
                {
                    transform.Rotate(new Vector3(0f, 0f, 50f * Time.deltaTime));
                }

                if (this.transform.rotation.z <= rotazioneiniziale - 0.02f && cambiadirezione == false)
                {
                    cambiadirezione = true;
                }
                else if (cambiadirezione == false)
                {
                    transform.Rotate(new Vector3(0f, 0f, -50f * Time.deltaTime));
                }
            }
        }
    }















    private IEnumerator OnMouseDown()
    {
        // Ignores clicks that land on a UI element, cards still animating into place (finito
        // false) and cards already handling a click (attendi true).
        if (EventSystem.current.IsPointerOverGameObject() == false)
        {
            if (finito == true)
            {
                if (attendi == false)
                {
                    bool controlla;
                    // Waits for every other "Player" card to drop attendi, one frame at a time, as
                    // OnMouseDown runs as a coroutine.
                    do
                    {
                        controlla = false;
                        // Every Player-tagged object must carry a Carta component, or GetComponent
                        // returns null and the attendi check throws.
                        GameObject[] carte = GameObject.FindGameObjectsWithTag("Player");
                        for (int i = 0; i < carte.Length; i++)
                        {
                            if (carte[i].GetComponent<Carta>().attendi == true && carte[i] != this.gameObject)
                            {
                                controlla = true;
                            }
                        }
                        if (controlla == true)
                        {
                            yield return null;
                        }
                    } while (controlla == true);


                    // Set only after the wait, so while this card's attendi is true, clicks on
                    // other cards wait in their own loops.
                    attendi = true;
                    if (seleziona == false && finito == true)
                    {

                        // Sounds play only when Suoni is 0, which is also what GetInt returns for
                        // a missing key. Two sources alternate, so a second click is heard while
                        // the first clip is still playing.
                        if (PlayerPrefs.GetInt("Suoni") == 0)
                        {
                            //RIPRODUSSI IL SUONO.
                            if (GameObject.Find("Seleziona1").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Seleziona2").GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                GameObject.Find("Seleziona1").GetComponent<AudioSource>().Play();
                            }
                        }


                        // Clearing aggiungi lets Update register the card with Gestore once it has
                        // grown to 0.4.
                        aggiungi = false;
                        seleziona = true;


                    }
                    else
                    {
                        if (seleziona == true)
                        {
                            //RIPRODUCO IL SUONO.
                            if (PlayerPrefs.GetInt("Suoni") == 0)
                            {
                                if (GameObject.Find("Deseleziona1").GetComponent<AudioSource>().isPlaying)
                                {
                                    GameObject.Find("Deseleziona2").GetComponent<AudioSource>().Play();
                                }
                                else
                                {
                                    GameObject.Find("Deseleziona1").GetComponent<AudioSource>().Play();
                                }
                            }

                            seleziona = false;
                            // Cards dealt in with inizio true and not being removed go through
                            // rimuovi; cards placed with inizio false or flagged distruggi use
                            // rimuovi2, each given the slot saved at registration.
                            if (distruggi == false && inizio == true)
                            {
                                GameObject.Find("Gestore").GetComponent<Gestore>().rimuovi(posizionevettore);
                            }
                            else
                            {
                                GameObject.Find("Gestore").GetComponent<Gestore>().rimuovi2(posizionevettore);

                            }




                        }

                    }
                }
            }
        }
    }
}
