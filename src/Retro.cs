using UnityEngine;

/// <summary>
/// Back of a card. It eases to posizione, rotazione and dimensione and then sets posizionato;
/// with ruota it then turns edge-on and hands over to the card named nome; with posa it turns in
/// place from edge-on. A tap on an opponent's back draws that card for the player.
/// </summary>
public class Retro : MonoBehaviour
{
    //POSIZIONE-ROTAZIONE-DIMENSIONE FINALI.
    public Vector3 posizione;
    public Quaternion rotazione;
    public Vector3 dimensione;

    //DICE SE IL RETRO E' ARRIVATO.
    public bool posizionato;
    //DICE SE, ARRIVATO, GIRARSI E MOSTRARE LA CARTA NOME.
    public bool ruota;
    //DICE SE GIRARSI SUL POSTO DA DI TAGLIO.
    public bool posa;
    //NOME DELLA CARTA DA MOSTRARE.
    public string nome;

    void Update()
    {
        if (posa == true)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, rotazione, 20f * Time.deltaTime);
            transform.localScale = Vector3.Lerp(transform.localScale, dimensione, 20f * Time.deltaTime);

            if (this.transform.rotation == rotazione && this.transform.localScale == dimensione)
            {
                posa = false;
                posizionato = true;
            }
        }
        else if (posizionato == false)
        {
            transform.position = Vector3.Lerp(transform.position, posizione, 20f * Time.deltaTime);
            transform.localScale = Vector3.Lerp(transform.localScale, dimensione, 20f * Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, rotazione, 20f * Time.deltaTime);

            if (this.transform.position == posizione && this.transform.localScale == dimensione && this.transform.rotation == rotazione)
            {
                // Arrives exactly, so the turn below starts from rotazione itself.
                transform.position = posizione;
                transform.rotation = rotazione;
                posizionato = true;
            }
        }
        else if (ruota == true)
        {
            //GIRA FINO A DI TAGLIO, POI LASCIA IL POSTO ALLA CARTA.
            if (this.transform.rotation.eulerAngles.y < 90)
            {
                this.transform.Rotate(0, 500 * Time.deltaTime, 0);
            }
            else
            {
                GameObject.Find(nome).GetComponent<Carta>().enabled = true;
                Destroy(this.gameObject);
            }
        }
    }

    private void OnMouseDown()
    {
        GameObject mazzo = GameObject.Find("Mazzo");
        GameObject gestore = GameObject.Find("Gestore");

        //LA CARTA PESCATA DALL'AVVERSARIO ESCE DALLA SUA MANO E VA AL CENTRO.
        nome = mazzo.GetComponent<Mazzo>().estrai();
        this.gameObject.tag = "Untagged";
        GetComponent<BoxCollider2D>().enabled = false;
        posizione = new Vector3(0, 0.5f, 0);
        rotazione = Quaternion.Euler(0, 0, 0);
        dimensione = new Vector3(0.6f, 0.6f, 0);
        posizionato = false;
        ruota = true;

        if (nome != "9B(Clone)" && nome != "9C(Clone)" && nome != "9D(Clone)" && nome != "9S(Clone)")
        {
            //LA CARTA ASPETTA AL CENTRO LA SUA COPPIA.
            GameObject carta = GameObject.Find(nome);
            carta.tag = "Finish";
            carta.GetComponent<BoxCollider2D>().enabled = false;

            int valore = 0;
            if (nome != "10B(Clone)" && nome != "10C(Clone)" && nome != "10D(Clone)" && nome != "10S(Clone)")
            {
                valore = int.Parse(nome.Remove(1));
            }
            else
            {
                valore = int.Parse(nome.Remove(2));
            }
            gestore.GetComponent<Gestore>().nomicarteselezionate[0] = valore;
            gestore.GetComponent<Gestore>().carteselezionate = 1;

            GameObject[] nemici = GameObject.FindGameObjectsWithTag("Nemico");
            for (int i = 0; i < nemici.Length; i++)
            {
                nemici[i].GetComponent<BoxCollider2D>().enabled = false;
            }

            mazzo.GetComponent<Mazzo>().riposizionascelta();
        }
        else
        {
            //IL 9 VA NELLA MANO DEL GIOCATORE E TOCCA ALL'AVVERSARIO.
            gestore.GetComponent<Gestore>().riposizionacartenemichebase();
            gestore.GetComponent<Gestore>().riposizionacarte();
            mazzo.GetComponent<Mazzo>().StartCoroutine("pesca");
        }
    }
}
