/*
 * Drives one card table in a Unity scene: it lays out the cards tagged Player and the face-down
 * cards tagged Nemico as wide arcs or tight rows, checks two selected cards for a pair, removes
 * matched cards and decides how the round ends. Start fills fixed lookup tables of positions and Z
 * rotations for hands of two to ten cards, and each layout method counts the tagged cards and
 * copies one table into every card's posizione, rotazione and dimensione fields. Selection state
 * lives in carteselezionate and nomicarteselezionate; rimuovi and rimuovi2 shrink it before
 * calling verificacoppia or verificacoppia2. A match starts verificafine, which may lay the cards
 * out again, start the Mazzo pesca coroutine, or call finepartita2, which ends with the perso
 * object or with Eliminacarta and the vinto object. Sounds and music play only when the
 * PlayerPrefs keys Suoni and Musica read 0, which is also what GetInt returns for a missing key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Each layout method indexes the tables that Start fills, so none of them may be called before
/// Start has run on this component; an earlier call meets unallocated arrays.
/// </summary>
public class Gestore : MonoBehaviour
{
    // Start is called before the first frame update
    public AudioSource Scompari;
    /// <summary>
    /// Each audio source here is only started or stopped, always behind a PlayerPrefs check: the
    /// effect sounds need Suoni to read 0, musicavittoria needs Musica to read 0, and sottofondo is
    /// stopped in Start when Musica reads 1. Because GetInt returns 0 for a missing key, sounds and
    /// music stay on until a key is set to another value.
    /// </summary>
    public AudioSource toccaate;
    public AudioSource vittoria;
    public AudioSource musicavittoria;
    public AudioSource bottoni;
    public AudioSource sconfitta;
    public AudioSource sottofondo;
    /// <summary>
    /// Identifiers of the currently selected cards, in selection order. Start replaces it with 20
    /// zeroed slots; only slots 0 and 1 are ever compared, and rimuovi and rimuovi2 shift later
    /// slots left when a selection is withdrawn.
    /// </summary>
    public int[] nomicarteselezionate;
    /// <summary>
    /// Read only by verificafine; while it is false that coroutine does nothing, so no end-of-hand
    /// check, relayout or finepartita2 call happens before it is set.
    /// </summary>
    public bool finedistribuzione;
    /// <summary>
    /// Scene objects switched through their components: scurisci through Scurisci.attiva, and
    /// turnomio, trova, turnoavv, Trovato, coppia, vinto and perso through the attiva flag and the
    /// enabled state of their appari component. transizioneappari is simply activated before a
    /// scene change.
    /// </summary>
    public GameObject scurisci;
    public GameObject turnomio;
    /// <summary>
    /// Holds the Mazzo component this class queries: n and carte[0] in finepartita2,
    /// verificafinecarte and verificaesistenzacoppiegiocatore in verificafine, plus its finepartita
    /// method and the pesca coroutine started by name.
    /// </summary>
    public GameObject mazzo;
    public GameObject trova;
    public GameObject turnoavv;
    public GameObject transizioneappari;
    public GameObject Trovato;
    public GameObject coppia;
    public GameObject vinto;
    public GameObject perso;
    /// <summary>
    /// Count of valid entries in nomicarteselezionate. Both pair checks act only when it equals 2,
    /// a match resets it to 0, and rimuovi and rimuovi2 decrement it.
    /// </summary>
    public int carteselezionate;
    /// <summary>
    /// Layout tables, one per hand size N from 2 to 10, each exactly N long. posizioniN is the wide
    /// arc for the Player cards, posizionibaseN the tight row at the bottom, and the nemiche
    /// variants hold matching shapes at the top for the Nemico cards. Entry i goes to the i-th card
    /// returned by the tag search.
    /// </summary>
    Vector3[] posizioni10;
    Vector3[] posizioni9;
    Vector3[] posizioni8;
    Vector3[] posizioni7;
    Vector3[] posizioni6;
    Vector3[] posizioni5;
    Vector3[] posizioni4;
    Vector3[] posizioni3;
    Vector3[] posizioni2;
    Vector3[] posizionibase10;
    Vector3[] posizionibase9;
    Vector3[] posizionibase8;
    Vector3[] posizionibase7;
    Vector3[] posizionibase6;
    Vector3[] posizionibase5;
    Vector3[] posizionibase4;
    Vector3[] posizionibase3;
    Vector3[] posizionibase2;
    Vector3[] posizionibasenemiche10;
    Vector3[] posizionibasenemiche9;
    Vector3[] posizionibasenemiche8;
    Vector3[] posizionibasenemiche7;
    Vector3[] posizionibasenemiche6;
    Vector3[] posizionibasenemiche5;
    Vector3[] posizionibasenemiche4;
    Vector3[] posizionibasenemiche3;
    Vector3[] posizionibasenemiche2;
    /// <summary>
    /// Z rotations paired entry for entry with the position table of the same kind and size, so
    /// index i of both describes the same card slot.
    /// </summary>
    Quaternion[] rotazioni10;
    Quaternion[] rotazioni9;
    Quaternion[] rotazioni8;
    Quaternion[] rotazioni7;
    Quaternion[] rotazioni6;
    Quaternion[] rotazioni5;
    Quaternion[] rotazioni4;
    Quaternion[] rotazioni3;
    Quaternion[] rotazioni2;
    Quaternion[] rotazionibase10;
    Quaternion[] rotazionibase9;
    Quaternion[] rotazionibase8;
    Quaternion[] rotazionibase7;
    Quaternion[] rotazionibase6;
    Quaternion[] rotazionibase5;
    Quaternion[] rotazionibase4;
    Quaternion[] rotazionibase3;
    Quaternion[] rotazionibase2;
    Quaternion[] rotazionibasenemiche10;
    Quaternion[] rotazionibasenemiche9;
    Quaternion[] rotazionibasenemiche8;
    Quaternion[] rotazionibasenemiche7;
    Quaternion[] rotazionibasenemiche6;
    Quaternion[] rotazionibasenemiche5;
    Quaternion[] rotazionibasenemiche4;
    Quaternion[] rotazionibasenemiche3;
    Quaternion[] rotazionibasenemiche2;
    Vector3[] posizioni10nemiche;
    Vector3[] posizioni9nemiche;
    Vector3[] posizioni8nemiche;
    Vector3[] posizioni7nemiche;
    Vector3[] posizioni6nemiche;
    Vector3[] posizioni5nemiche;
    Vector3[] posizioni4nemiche;
    Vector3[] posizioni3nemiche;
    Vector3[] posizioni2nemiche;
    Quaternion[] rotazioni10nemiche;
    Quaternion[] rotazioni9nemiche;
    Quaternion[] rotazioni8nemiche;
    Quaternion[] rotazioni7nemiche;
    Quaternion[] rotazioni6nemiche;
    Quaternion[] rotazioni5nemiche;
    Quaternion[] rotazioni4nemiche;
    Quaternion[] rotazioni3nemiche;
    Quaternion[] rotazioni2nemiche;
    /// <summary>
    /// One-shot guard in verificafine: once the no-pairs branch runs it is set and never cleared in
    /// this class, so that reset and relayout happen at most once per scene load.
    /// </summary>
    bool termina;
    
    void Start()
    { 
        // Background music is stopped only when Musica reads 1; any other value, including a
        // missing key, leaves sottofondo in whatever state the scene gives it.
        if(PlayerPrefs.GetInt("Musica")==1){ 
            sottofondo.Stop();
        }
        // Twenty zeroed slots for selected-card identifiers.
        nomicarteselezionate=new int[20];
        // Every table must be allocated with exactly as many entries as the number in its name,
        // because the layout methods pick a table by card count and index it from 0 to count-1.
        rotazioni10=new Quaternion[10];
        rotazioni9=new Quaternion[9];
        rotazioni8=new Quaternion[8];
        rotazioni7=new Quaternion[7];
        rotazioni6=new Quaternion[6];
        rotazioni5=new Quaternion[5];
        rotazioni4=new Quaternion[4];
        rotazioni3=new Quaternion[3];
        rotazioni2=new Quaternion[2];
        rotazionibase10=new Quaternion[10];
        rotazionibase9=new Quaternion[9];
        rotazionibase8=new Quaternion[8];
        rotazionibase7=new Quaternion[7];
        rotazionibase6=new Quaternion[6];
        rotazionibase5=new Quaternion[5];
        rotazionibase4=new Quaternion[4];
        rotazionibase3=new Quaternion[3];
        rotazionibase2=new Quaternion[2];
        rotazionibasenemiche10=new Quaternion[10];
        rotazionibasenemiche9=new Quaternion[9];
        rotazionibasenemiche8=new Quaternion[8];
        rotazionibasenemiche7=new Quaternion[7];
        rotazionibasenemiche6=new Quaternion[6];
        rotazionibasenemiche5=new Quaternion[5];
        rotazionibasenemiche4=new Quaternion[4];
        rotazionibasenemiche3=new Quaternion[3];
        rotazionibasenemiche2=new Quaternion[2];
        posizioni10=new Vector3[10];
        posizioni9=new Vector3[9];
        posizioni8=new Vector3[8];
        posizioni7=new Vector3[7];
        posizioni6=new Vector3[6];
        posizioni5=new Vector3[5];
        posizioni4=new Vector3[4];
        posizioni3=new Vector3[3];
        posizioni2=new Vector3[2];
        posizionibase10=new Vector3[10];
        posizionibase9=new Vector3[9];
        posizionibase8=new Vector3[8];
        posizionibase7=new Vector3[7];
        posizionibase6=new Vector3[6];
        posizionibase5=new Vector3[5];
        posizionibase4=new Vector3[4];
        posizionibase3=new Vector3[3];
        posizionibase2=new Vector3[2];
        posizionibasenemiche10=new Vector3[10];
        posizionibasenemiche9=new Vector3[9];
        posizionibasenemiche8=new Vector3[8];
        posizionibasenemiche7=new Vector3[7];
        posizionibasenemiche6=new Vector3[6];
        posizionibasenemiche5=new Vector3[5];
        posizionibasenemiche4=new Vector3[4];
        posizionibasenemiche3=new Vector3[3];
        posizionibasenemiche2=new Vector3[2];
        rotazioni10nemiche=new Quaternion[10];
        rotazioni9nemiche=new Quaternion[9];
        rotazioni8nemiche=new Quaternion[8];
        rotazioni7nemiche=new Quaternion[7];
        rotazioni6nemiche=new Quaternion[6];
        rotazioni5nemiche=new Quaternion[5];
        rotazioni4nemiche=new Quaternion[4];
        rotazioni3nemiche=new Quaternion[3];
        rotazioni2nemiche=new Quaternion[2];
        posizioni10nemiche=new Vector3[10];
        posizioni9nemiche=new Vector3[9];
        posizioni8nemiche=new Vector3[8];
        posizioni7nemiche=new Vector3[7];
        posizioni6nemiche=new Vector3[6];
        posizioni5nemiche=new Vector3[5];
        posizioni4nemiche=new Vector3[4];
        posizioni3nemiche=new Vector3[3];
        posizioni2nemiche=new Vector3[2];
        // Ten-card Player arc: x runs from -2.25 to 2.25 in steps of 0.5, and y is highest (-1.5)
        // at the two middle cards and drops to -2.05 at the ends, so the hand curves downward at
        // its edges.
        posizioni10[0]=new Vector3(-2.25f,-2.05f,0);
        posizioni10[1]=new Vector3(-1.75f,-1.84f,0);
        posizioni10[2]=new Vector3(-1.25f,-1.68f,0);
        posizioni10[3]=new Vector3(-0.75f,-1.57f,0);
        posizioni10[4]=new Vector3(-0.25f,-1.5f,0);
        posizioni10[5]=new Vector3(0.25f,-1.5f,0);
        posizioni10[6]=new Vector3(0.75f,-1.57f,0);
        posizioni10[7]=new Vector3(1.25f,-1.68f,0);
        posizioni10[8]=new Vector3(1.75f,-1.84f,0);
        posizioni10[9]=new Vector3(2.25f,-2.05f,0);
        // Compact ten-card row: x steps of only 0.2 (from -0.9 to 0.9) make the cards overlap
        // heavily, and y dips from -3 at the middle to -3.12 at the ends.
        posizionibase10[0]=new Vector3(-0.9f,-3.12f,0);
        posizionibase10[1]=new Vector3(-0.7f,-3.09f,0);
        posizionibase10[2]=new Vector3(-0.5f,-3.06f,0);
        posizionibase10[3]=new Vector3(-0.3f,-3.03f,0);
        posizionibase10[4]=new Vector3(-0.1f,-3,0);
        posizionibase10[5]=new Vector3(0.1f,-3,0);
        posizionibase10[6]=new Vector3(0.3f,-3.03f,0);
        posizionibase10[7]=new Vector3(0.5f,-3.06f,0);
        posizionibase10[8]=new Vector3(0.7f,-3.09f,0);
        posizionibase10[9]=new Vector3(0.9f,-3.12f,0);
        // The Nemico arc reuses the Player x values with y = 1 - Player y, so -1.5 becomes 2.5 and
        // -2.05 becomes 3.05; the arc is mirrored and bends toward the top edge.
        posizioni10nemiche[0]=new Vector3(-2.25f,3.05f,0);
        posizioni10nemiche[1]=new Vector3(-1.75f,2.84f,0);
        posizioni10nemiche[2]=new Vector3(-1.25f,2.68f,0);
        posizioni10nemiche[3]=new Vector3(-0.75f,2.57f,0);
        posizioni10nemiche[4]=new Vector3(-0.25f,2.5f,0);
        posizioni10nemiche[5]=new Vector3(0.25f,2.5f,0);
        posizioni10nemiche[6]=new Vector3(0.75f,2.57f,0);
        posizioni10nemiche[7]=new Vector3(1.25f,2.68f,0);
        posizioni10nemiche[8]=new Vector3(1.75f,2.84f,0);
        posizioni10nemiche[9]=new Vector3(2.25f,3.05f,0);
        // The compact Nemico row is the Player row with y negated: -3.12 becomes 3.12 and -3
        // becomes 3.
        posizionibasenemiche10[0]=new Vector3(-0.9f,3.12f,0);
        posizionibasenemiche10[1]=new Vector3(-0.7f,3.09f,0);
        posizionibasenemiche10[2]=new Vector3(-0.5f,3.06f,0);
        posizionibasenemiche10[3]=new Vector3(-0.3f,3.03f,0);
        posizionibasenemiche10[4]=new Vector3(-0.1f,3,0);
        posizionibasenemiche10[5]=new Vector3(0.1f,3,0);
        posizionibasenemiche10[6]=new Vector3(0.3f,3.03f,0);
        posizionibasenemiche10[7]=new Vector3(0.5f,3.06f,0);
        posizionibasenemiche10[8]=new Vector3(0.7f,3.09f,0);
        posizionibasenemiche10[9]=new Vector3(0.9f,3.12f,0);
        // With an odd count the middle slot sits at x = 0; here nine cards span -2 to 2 in steps
        // of 0.5 with the highest point at index 4.
        posizioni9[0]=new Vector3(-2f,-1.87f,0);
        posizioni9[1]=new Vector3(-1.5f,-1.72f,0);
        posizioni9[2]=new Vector3(-1f,-1.6f,0);
        posizioni9[3]=new Vector3(-0.5f,-1.53f,0);
        posizioni9[4]=new Vector3(0f,-1.5f,0);
        posizioni9[5]=new Vector3(0.5f,-1.53f,0);
        posizioni9[6]=new Vector3(1f,-1.6f,0);
        posizioni9[7]=new Vector3(1.5f,-1.72f,0);
        posizioni9[8]=new Vector3(2f,-1.87f,0);
        posizionibase9[0]=new Vector3(-0.8f,-3.1f,0);
        posizionibase9[1]=new Vector3(-0.6f,-3.06f,0);
        posizionibase9[2]=new Vector3(-0.4f,-3.03f,0);
        posizionibase9[3]=new Vector3(-0.2f,-3f,0);
        posizionibase9[4]=new Vector3(0f,-3f,0);
        posizionibase9[5]=new Vector3(0.2f,-3f,0);
        posizionibase9[6]=new Vector3(0.4f,-3.03f,0);
        posizionibase9[7]=new Vector3(0.6f,-3.06f,0);
        posizionibase9[8]=new Vector3(0.8f,-3.1f,0);
        posizioni9nemiche[0]=new Vector3(-2f,2.87f,0);
        posizioni9nemiche[1]=new Vector3(-1.5f,2.72f,0);
        posizioni9nemiche[2]=new Vector3(-1f,2.6f,0);
        posizioni9nemiche[3]=new Vector3(-0.5f,2.53f,0);
        posizioni9nemiche[4]=new Vector3(0f,2.5f,0);
        posizioni9nemiche[5]=new Vector3(0.5f,2.53f,0);
        posizioni9nemiche[6]=new Vector3(1f,2.6f,0);
        posizioni9nemiche[7]=new Vector3(1.5f,2.72f,0);
        posizioni9nemiche[8]=new Vector3(2f,2.87f,0);
        posizionibasenemiche9[0]=new Vector3(-0.8f,3.1f,0);
        posizionibasenemiche9[1]=new Vector3(-0.6f,3.06f,0);
        posizionibasenemiche9[2]=new Vector3(-0.4f,3.03f,0);
        posizionibasenemiche9[3]=new Vector3(-0.2f,3,0);
        posizionibasenemiche9[4]=new Vector3(0f,3,0);
        posizionibasenemiche9[5]=new Vector3(0.2f,3,0);
        posizionibasenemiche9[6]=new Vector3(0.4f,3.03f,0);
        posizionibasenemiche9[7]=new Vector3(0.6f,3.06f,0);
        posizionibasenemiche9[8]=new Vector3(0.8f,3.1f,0);
        posizioni8[0]=new Vector3(-2.1f,-1.93f,0);
        posizioni8[1]=new Vector3(-1.5f,-1.73f,0);
        posizioni8[2]=new Vector3(-0.9f,-1.58f,0);
        posizioni8[3]=new Vector3(-0.3f,-1.5f,0);
        posizioni8[4]=new Vector3(0.3f,-1.5f,0);
        posizioni8[5]=new Vector3(0.9f,-1.58f,0);
        posizioni8[6]=new Vector3(1.5f,-1.73f,0);
        posizioni8[7]=new Vector3(2.1f,-1.93f,0);
        posizionibase8[0]=new Vector3(-0.7f,-3.09f,0);
        posizionibase8[1]=new Vector3(-0.5f,-3.06f,0);
        posizionibase8[2]=new Vector3(-0.3f,-3.03f,0);
        posizionibase8[3]=new Vector3(-0.1f,-3,0);
        posizionibase8[4]=new Vector3(0.1f,-3,0);
        posizionibase8[5]=new Vector3(0.3f,-3.03f,0);
        posizionibase8[6]=new Vector3(0.5f,-3.06f,0);
        posizionibase8[7]=new Vector3(0.7f,-3.09f,0);
        posizioni8nemiche[0]=new Vector3(-2.1f,2.93f,0);
        posizioni8nemiche[1]=new Vector3(-1.5f,2.73f,0);
        posizioni8nemiche[2]=new Vector3(-0.9f,2.58f,0);
        posizioni8nemiche[3]=new Vector3(-0.3f,2.5f,0);
        posizioni8nemiche[4]=new Vector3(0.3f,2.5f,0);
        posizioni8nemiche[5]=new Vector3(0.9f,2.58f,0);
        posizioni8nemiche[6]=new Vector3(1.5f,2.73f,0);
        posizioni8nemiche[7]=new Vector3(2.1f,2.93f,0);
        posizionibasenemiche8[0]=new Vector3(-0.7f,3.09f,0);
        posizionibasenemiche8[1]=new Vector3(-0.5f,3.06f,0);
        posizionibasenemiche8[2]=new Vector3(-0.3f,3.03f,0);
        posizionibasenemiche8[3]=new Vector3(-0.1f,3,0);
        posizionibasenemiche8[4]=new Vector3(0.1f,3,0);
        posizionibasenemiche8[5]=new Vector3(0.3f,3.03f,0);
        posizionibasenemiche8[6]=new Vector3(0.5f,3.06f,0);
        posizionibasenemiche8[7]=new Vector3(0.7f,3.09f,0);
        posizioni7[0]=new Vector3(-2.1f,-1.85f,0);
        posizioni7[1]=new Vector3(-1.4f,-1.65f,0);
        posizioni7[2]=new Vector3(-0.7f,-1.55f,0);
        posizioni7[3]=new Vector3(0f,-1.5f,0);
        posizioni7[4]=new Vector3(0.7f,-1.55f,0);
        posizioni7[5]=new Vector3(1.4f,-1.65f,0);
        posizioni7[6]=new Vector3(2.1f,-1.85f,0);
        posizionibase7[0]=new Vector3(-0.6f,-3.06f,0);
        posizionibase7[1]=new Vector3(-0.4f,-3.03f,0);
        posizionibase7[2]=new Vector3(-0.2f,-3f,0);
        posizionibase7[3]=new Vector3(0f,-3f,0);
        posizionibase7[4]=new Vector3(0.2f,-3f,0);
        posizionibase7[5]=new Vector3(0.4f,-3.03f,0);
        posizionibase7[6]=new Vector3(0.6f,-3.06f,0);
        posizioni7nemiche[0]=new Vector3(-2.1f,2.85f,0);
        posizioni7nemiche[1]=new Vector3(-1.4f,2.65f,0);
        posizioni7nemiche[2]=new Vector3(-0.7f,2.55f,0);
        posizioni7nemiche[3]=new Vector3(0f,2.5f,0);
        posizioni7nemiche[4]=new Vector3(0.7f,2.55f,0);
        posizioni7nemiche[5]=new Vector3(1.4f,2.65f,0);
        posizioni7nemiche[6]=new Vector3(2.1f,2.85f,0);
        posizionibasenemiche7[0]=new Vector3(-0.6f,3.06f,0);
        posizionibasenemiche7[1]=new Vector3(-0.4f,3.03f,0);
        posizionibasenemiche7[2]=new Vector3(-0.2f,3f,0);
        posizionibasenemiche7[3]=new Vector3(0f,3,0);
        posizionibasenemiche7[4]=new Vector3(0.2f,3f,0);
        posizionibasenemiche7[5]=new Vector3(0.4f,3.03f,0);
        posizionibasenemiche7[6]=new Vector3(0.6f,3.06f,0);
        posizioni6[0]=new Vector3(-2f,-1.8f,0);
        posizioni6[1]=new Vector3(-1.2f,-1.6f,0);
        posizioni6[2]=new Vector3(-0.4f,-1.5f,0);
        posizioni6[3]=new Vector3(0.4f,-1.5f,0);
        posizioni6[4]=new Vector3(1.2f,-1.6f,0);
        posizioni6[5]=new Vector3(2f,-1.8f,0);
        posizionibase6[0]=new Vector3(-0.5f,-3.06f,0);
        posizionibase6[1]=new Vector3(-0.3f,-3.03f,0);
        posizionibase6[2]=new Vector3(-0.1f,-3f,0);
        posizionibase6[3]=new Vector3(0.1f,-3f,0);
        posizionibase6[4]=new Vector3(0.3f,-3.03f,0);
        posizionibase6[5]=new Vector3(0.5f,-3.06f,0);
        posizioni6nemiche[0]=new Vector3(-2f,2.8f,0);
        posizioni6nemiche[1]=new Vector3(-1.2f,2.6f,0);
        posizioni6nemiche[2]=new Vector3(-0.4f,2.5f,0);
        posizioni6nemiche[3]=new Vector3(0.4f,2.5f,0);
        posizioni6nemiche[4]=new Vector3(1.2f,2.6f,0);
        posizioni6nemiche[5]=new Vector3(2f,2.8f,0);
        posizionibasenemiche6[0]=new Vector3(-0.5f,3.06f,0);
        posizionibasenemiche6[1]=new Vector3(-0.3f,3.03f,0);
        posizionibasenemiche6[2]=new Vector3(-0.1f,3,0);
        posizionibasenemiche6[3]=new Vector3(0.1f,3,0);
        posizionibasenemiche6[4]=new Vector3(0.3f,3.03f,0);
        posizionibasenemiche6[5]=new Vector3(0.5f,3.06f,0);
        posizioni5[0]=new Vector3(-1.6f,-1.83f,0);
        posizioni5[1]=new Vector3(-0.8f,-1.6f,0);
        posizioni5[2]=new Vector3(0f,-1.5f,0);
        posizioni5[3]=new Vector3(0.8f,-1.6f,0);
        posizioni5[4]=new Vector3(1.6f,-1.83f,0);
        posizionibase5[0]=new Vector3(-0.4f,-3.03f,0);
        posizionibase5[1]=new Vector3(-0.2f,-3f,0);
        posizionibase5[2]=new Vector3(0f,-3f,0);
        posizionibase5[3]=new Vector3(0.2f,-3f,0);
        posizionibase5[4]=new Vector3(0.4f,-3.03f,0);
        posizioni5nemiche[0]=new Vector3(-1.6f,2.83f,0);
        posizioni5nemiche[1]=new Vector3(-0.8f,2.6f,0);
        posizioni5nemiche[2]=new Vector3(0f,2.5f,0);
        posizioni5nemiche[3]=new Vector3(0.8f,2.6f,0);
        posizioni5nemiche[4]=new Vector3(1.6f,2.83f,0);
        posizionibasenemiche5[0]=new Vector3(-0.4f,3.03f,0);
        posizionibasenemiche5[1]=new Vector3(-0.2f,3,0);
        posizionibasenemiche5[2]=new Vector3(0f,3,0);
        posizionibasenemiche5[3]=new Vector3(0.2f,3,0);
        posizionibasenemiche5[4]=new Vector3(0.4f,3.03f,0);
        posizioni4[0]=new Vector3(-1.5f,-1.8f,0);
        posizioni4[1]=new Vector3(-0.5f,-1.5f,0);
        posizioni4[2]=new Vector3(0.5f,-1.5f,0);
        posizioni4[3]=new Vector3(1.5f,-1.8f,0);
        posizionibase4[0]=new Vector3(-0.3f,-3.03f,0);
        posizionibase4[1]=new Vector3(-0.1f,-3f,0);
        posizionibase4[2]=new Vector3(0.1f,-3f,0);
        posizionibase4[3]=new Vector3(0.3f,-3.03f,0);
        posizioni4nemiche[0]=new Vector3(-1.5f,2.8f,0);
        posizioni4nemiche[1]=new Vector3(-0.5f,2.5f,0);
        posizioni4nemiche[2]=new Vector3(0.5f,2.5f,0);
        posizioni4nemiche[3]=new Vector3(1.5f,2.8f,0);
        posizionibasenemiche4[0]=new Vector3(-0.3f,3.03f,0);
        posizionibasenemiche4[1]=new Vector3(-0.1f,3,0);
        posizionibasenemiche4[2]=new Vector3(0.1f,3,0);
        posizionibasenemiche4[3]=new Vector3(0.3f,3.03f,0);
        posizioni3[0]=new Vector3(-1f,-1.65f,0);
        posizioni3[1]=new Vector3(0f,-1.5f,0);
        posizioni3[2]=new Vector3(1f,-1.65f,0);
        posizionibase3[0]=new Vector3(-0.2f,-3f,0);
        posizionibase3[1]=new Vector3(0f,-3,0);
        posizionibase3[2]=new Vector3(0.2f,-3f,0);
        posizioni3nemiche[0]=new Vector3(-1f,2.65f,0);
        posizioni3nemiche[1]=new Vector3(0f,2.5f,0);
        posizioni3nemiche[2]=new Vector3(1f,2.65f,0);
        posizionibasenemiche3[0]=new Vector3(-0.2f,3f,0);
        posizionibasenemiche3[1]=new Vector3(0f,3,0);
        posizionibasenemiche3[2]=new Vector3(0.2f,3f,0);
        // Smallest tables: two cards one unit apart in the arc and 0.2 apart in the row. A single
        // card has no table; each layout method places it at a fixed point instead.
        posizioni2[0]=new Vector3(-0.5f,-1.5f,0);
        posizioni2[1]=new Vector3(0.5f,-1.5f,0);
        posizionibase2[0]=new Vector3(-0.1f,-3f,0);
        posizionibase2[1]=new Vector3(0.1f,-3f,0);
        posizioni2nemiche[0]=new Vector3(-0.5f,2.5f,0);
        posizioni2nemiche[1]=new Vector3(0.5f,2.5f,0);
        posizionibasenemiche2[0]=new Vector3(-0.1f,3f,0);
        posizionibasenemiche2[1]=new Vector3(0.1f,3f,0);
        // Ten-card arc angles about Z: the left-most card gets +25 degrees and each next card 5
        // less, skipping 0, so the two middle cards differ by 10 degrees and the two end cards by
        // 50.
        rotazioni10[0]=Quaternion.Euler(0,0,25);
        rotazioni10[1]=Quaternion.Euler(0,0,20);
        rotazioni10[2]=Quaternion.Euler(0,0,15);
        rotazioni10[3]=Quaternion.Euler(0,0,10);
        rotazioni10[4]=Quaternion.Euler(0,0,5);
        rotazioni10[5]=Quaternion.Euler(0,0,-5);
        rotazioni10[6]=Quaternion.Euler(0,0,-10);
        rotazioni10[7]=Quaternion.Euler(0,0,-15);
        rotazioni10[8]=Quaternion.Euler(0,0,-20);
        rotazioni10[9]=Quaternion.Euler(0,0,-25);
        // The compact row keeps the same 5-degree step but starts 2.5 degrees further in: 22.5,
        // 17.5 and so on down to -22.5 for ten cards.
        rotazionibase10[0]=Quaternion.Euler(0,0,22.5f);
        rotazionibase10[1]=Quaternion.Euler(0,0,17.5f);
        rotazionibase10[2]=Quaternion.Euler(0,0,12.5f);
        rotazionibase10[3]=Quaternion.Euler(0,0,7.5f);
        rotazionibase10[4]=Quaternion.Euler(0,0,2.5f);
        rotazionibase10[5]=Quaternion.Euler(0,0,-2.5f);
        rotazionibase10[6]=Quaternion.Euler(0,0,-7.5f);
        rotazionibase10[7]=Quaternion.Euler(0,0,-12.5f);
        rotazionibase10[8]=Quaternion.Euler(0,0,-17.5f);
        rotazionibase10[9]=Quaternion.Euler(0,0,-22.5f);
        // Nemico angles are the Player angles negated, matching the mirrored arc: the left-most
        // top card gets -25 degrees.
        rotazioni10nemiche[0]=Quaternion.Euler(0,0,-25);
        rotazioni10nemiche[1]=Quaternion.Euler(0,0,-20);
        rotazioni10nemiche[2]=Quaternion.Euler(0,0,-15);
        rotazioni10nemiche[3]=Quaternion.Euler(0,0,-10);
        rotazioni10nemiche[4]=Quaternion.Euler(0,0,-5);
        rotazioni10nemiche[5]=Quaternion.Euler(0,0,5);
        rotazioni10nemiche[6]=Quaternion.Euler(0,0,10);
        rotazioni10nemiche[7]=Quaternion.Euler(0,0,15);
        rotazioni10nemiche[8]=Quaternion.Euler(0,0,20);
        rotazioni10nemiche[9]=Quaternion.Euler(0,0,25);
        rotazionibasenemiche10[0]=Quaternion.Euler(0,0,-22.5f);
        rotazionibasenemiche10[1]=Quaternion.Euler(0,0,-17.5f);
        rotazionibasenemiche10[2]=Quaternion.Euler(0,0,-12.5f);
        rotazionibasenemiche10[3]=Quaternion.Euler(0,0,-7.5f);
        rotazionibasenemiche10[4]=Quaternion.Euler(0,0,-2.5f);
        rotazionibasenemiche10[5]=Quaternion.Euler(0,0,2.5f);
        rotazionibasenemiche10[6]=Quaternion.Euler(0,0,7.5f);
        rotazionibasenemiche10[7]=Quaternion.Euler(0,0,12.5f);
        rotazionibasenemiche10[8]=Quaternion.Euler(0,0,17.5f);
        rotazionibasenemiche10[9]=Quaternion.Euler(0,0,22.5f);
        rotazioni9[0]=Quaternion.Euler(0,0,20);
        rotazioni9[1]=Quaternion.Euler(0,0,15);
        rotazioni9[2]=Quaternion.Euler(0,0,10);
        rotazioni9[3]=Quaternion.Euler(0,0,5);
        // Nine cards keep 0 degrees for the middle card at index 4, the same slot whose compact
        // Nemico position mischianemico uses as its common stacking point.
        rotazioni9[4]=Quaternion.Euler(0,0,0);
        rotazioni9[5]=Quaternion.Euler(0,0,-5);
        rotazioni9[6]=Quaternion.Euler(0,0,-10);
        rotazioni9[7]=Quaternion.Euler(0,0,-15);
        rotazioni9[8]=Quaternion.Euler(0,0,-20);
        rotazionibase9[0]=Quaternion.Euler(0,0,20);
        rotazionibase9[1]=Quaternion.Euler(0,0,15);
        rotazionibase9[2]=Quaternion.Euler(0,0,10);
        rotazionibase9[3]=Quaternion.Euler(0,0,5);
        rotazionibase9[4]=Quaternion.Euler(0,0,0);
        rotazionibase9[5]=Quaternion.Euler(0,0,-5);
        rotazionibase9[6]=Quaternion.Euler(0,0,-10);
        rotazionibase9[7]=Quaternion.Euler(0,0,-15);
        rotazionibase9[8]=Quaternion.Euler(0,0,-20);
        rotazioni9nemiche[0]=Quaternion.Euler(0,0,-20);
        rotazioni9nemiche[1]=Quaternion.Euler(0,0,-15);
        rotazioni9nemiche[2]=Quaternion.Euler(0,0,-10);
        rotazioni9nemiche[3]=Quaternion.Euler(0,0,-5);
        rotazioni9nemiche[4]=Quaternion.Euler(0,0,0);
        rotazioni9nemiche[5]=Quaternion.Euler(0,0,5);
        rotazioni9nemiche[6]=Quaternion.Euler(0,0,10);
        rotazioni9nemiche[7]=Quaternion.Euler(0,0,15);
        rotazioni9nemiche[8]=Quaternion.Euler(0,0,20);
        rotazionibasenemiche9[0]=Quaternion.Euler(0,0,-20);
        rotazionibasenemiche9[1]=Quaternion.Euler(0,0,-15);
        rotazionibasenemiche9[2]=Quaternion.Euler(0,0,-10);
        rotazionibasenemiche9[3]=Quaternion.Euler(0,0,-5);
        rotazionibasenemiche9[4]=Quaternion.Euler(0,0,0);
        rotazionibasenemiche9[5]=Quaternion.Euler(0,0,5);
        rotazionibasenemiche9[6]=Quaternion.Euler(0,0,10);
        rotazionibasenemiche9[7]=Quaternion.Euler(0,0,15);
        rotazionibasenemiche9[8]=Quaternion.Euler(0,0,20);
        rotazioni8[0]=Quaternion.Euler(0,0,20);
        rotazioni8[1]=Quaternion.Euler(0,0,15);
        rotazioni8[2]=Quaternion.Euler(0,0,10);
       rotazioni8[3]=Quaternion.Euler(0,0,5);
        rotazioni8[4]=Quaternion.Euler(0,0,-5);
        rotazioni8[5]=Quaternion.Euler(0,0,-10);
        rotazioni8[6]=Quaternion.Euler(0,0,-15);
        rotazioni8[7]=Quaternion.Euler(0,0,-20);
        rotazionibase8[0]=Quaternion.Euler(0,0,17.5f);
        rotazionibase8[1]=Quaternion.Euler(0,0,12.5f);
        rotazionibase8[2]=Quaternion.Euler(0,0,7.5f);
        rotazionibase8[3]=Quaternion.Euler(0,0,2.5f);
        rotazionibase8[4]=Quaternion.Euler(0,0,-2.5f);
        rotazionibase8[5]=Quaternion.Euler(0,0,-7.5f);
        rotazionibase8[6]=Quaternion.Euler(0,0,-12.5f);
        rotazionibase8[7]=Quaternion.Euler(0,0,-17.5f);
        rotazioni8nemiche[0]=Quaternion.Euler(0,0,-20);
        rotazioni8nemiche[1]=Quaternion.Euler(0,0,-15);
        rotazioni8nemiche[2]=Quaternion.Euler(0,0,-10);
        rotazioni8nemiche[3]=Quaternion.Euler(0,0,-5);
        rotazioni8nemiche[4]=Quaternion.Euler(0,0,5);
        rotazioni8nemiche[5]=Quaternion.Euler(0,0,10);
        rotazioni8nemiche[6]=Quaternion.Euler(0,0,15);
        rotazioni8nemiche[7]=Quaternion.Euler(0,0,20);
        rotazionibasenemiche8[0]=Quaternion.Euler(0,0,-17.5f);
        rotazionibasenemiche8[1]=Quaternion.Euler(0,0,-12.5f);
        rotazionibasenemiche8[2]=Quaternion.Euler(0,0,-7.5f);
        rotazionibasenemiche8[3]=Quaternion.Euler(0,0,-2.5f);
        rotazionibasenemiche8[4]=Quaternion.Euler(0,0,2.5f);
        rotazionibasenemiche8[5]=Quaternion.Euler(0,0,7.5f);
        rotazionibasenemiche8[6]=Quaternion.Euler(0,0,12.5f);
        rotazionibasenemiche8[7]=Quaternion.Euler(0,0,17.5f);
        // Seven-card arc angles are not evenly spaced: 20, 12.5, 5, 0, -5, -12.5, -20, so the
        // steps toward the middle are 7.5, 7.5 and 5 degrees.
        rotazioni7[0]=Quaternion.Euler(0,0,20);
        rotazioni7[1]=Quaternion.Euler(0,0,12.5f);
        rotazioni7[2]=Quaternion.Euler(0,0,5);
        rotazioni7[3]=Quaternion.Euler(0,0,0);
        rotazioni7[4]=Quaternion.Euler(0,0,-5);
        rotazioni7[5]=Quaternion.Euler(0,0,-12.5f);
        rotazioni7[6]=Quaternion.Euler(0,0,-20);
        rotazionibase7[0]=Quaternion.Euler(0,0,15);
        rotazionibase7[1]=Quaternion.Euler(0,0,10);
        rotazionibase7[2]=Quaternion.Euler(0,0,5);
        rotazionibase7[3]=Quaternion.Euler(0,0,0);
        rotazionibase7[4]=Quaternion.Euler(0,0,-5);
        rotazionibase7[5]=Quaternion.Euler(0,0,-10);
        rotazionibase7[6]=Quaternion.Euler(0,0,-15);
        rotazioni7nemiche[0]=Quaternion.Euler(0,0,-20);
        rotazioni7nemiche[1]=Quaternion.Euler(0,0,-12.5f);
        rotazioni7nemiche[2]=Quaternion.Euler(0,0,-5);
        rotazioni7nemiche[3]=Quaternion.Euler(0,0,0);
        rotazioni7nemiche[4]=Quaternion.Euler(0,0,5);
        rotazioni7nemiche[5]=Quaternion.Euler(0,0,12.5f);
        rotazioni7nemiche[6]=Quaternion.Euler(0,0,20);
        rotazionibasenemiche7[0]=Quaternion.Euler(0,0,-15);
        rotazionibasenemiche7[1]=Quaternion.Euler(0,0,-10);
        rotazionibasenemiche7[2]=Quaternion.Euler(0,0,-5);
        rotazionibasenemiche7[3]=Quaternion.Euler(0,0,0);
        rotazionibasenemiche7[4]=Quaternion.Euler(0,0,5);
        rotazionibasenemiche7[5]=Quaternion.Euler(0,0,10);
        rotazionibasenemiche7[6]=Quaternion.Euler(0,0,15);
        rotazioni6[0]=Quaternion.Euler(0,0,15);
        rotazioni6[1]=Quaternion.Euler(0,0,10);
        rotazioni6[2]=Quaternion.Euler(0,0,5);
        rotazioni6[3]=Quaternion.Euler(0,0,-5);
        rotazioni6[4]=Quaternion.Euler(0,0,-10);
        rotazioni6[5]=Quaternion.Euler(0,0,-15);
        rotazionibase6[0]=Quaternion.Euler(0,0,12.5f);
        rotazionibase6[1]=Quaternion.Euler(0,0,7.5f);
        rotazionibase6[2]=Quaternion.Euler(0,0,2.5f);
        rotazionibase6[3]=Quaternion.Euler(0,0,-2.5f);
        rotazionibase6[4]=Quaternion.Euler(0,0,-7.5f);
        rotazionibase6[5]=Quaternion.Euler(0,0,-12.5f);
        rotazioni6nemiche[0]=Quaternion.Euler(0,0,-15);
        rotazioni6nemiche[1]=Quaternion.Euler(0,0,-10);
        rotazioni6nemiche[2]=Quaternion.Euler(0,0,-5);
        rotazioni6nemiche[3]=Quaternion.Euler(0,0,5);
        rotazioni6nemiche[4]=Quaternion.Euler(0,0,10);
        rotazioni6nemiche[5]=Quaternion.Euler(0,0,15);
        rotazionibasenemiche6[0]=Quaternion.Euler(0,0,-12.5f);
        rotazionibasenemiche6[1]=Quaternion.Euler(0,0,-7.5f);
        rotazionibasenemiche6[2]=Quaternion.Euler(0,0,-2.5f);
        rotazionibasenemiche6[3]=Quaternion.Euler(0,0,2.5f);
        rotazionibasenemiche6[4]=Quaternion.Euler(0,0,7.5f);
        rotazionibasenemiche6[5]=Quaternion.Euler(0,0,12.5f);
        rotazioni5[0]=Quaternion.Euler(0,0,20);
        rotazioni5[1]=Quaternion.Euler(0,0,10);
        rotazioni5[2]=Quaternion.Euler(0,0,0);
        rotazioni5[3]=Quaternion.Euler(0,0,-10);
        rotazioni5[4]=Quaternion.Euler(0,0,-20);
        rotazionibase5[0]=Quaternion.Euler(0,0,10);
        rotazionibase5[1]=Quaternion.Euler(0,0,5);
        rotazionibase5[2]=Quaternion.Euler(0,0,0);
        rotazionibase5[3]=Quaternion.Euler(0,0,-5);
        rotazionibase5[4]=Quaternion.Euler(0,0,-10);
        rotazioni5nemiche[0]=Quaternion.Euler(0,0,-20);
        rotazioni5nemiche[1]=Quaternion.Euler(0,0,-10);
        rotazioni5nemiche[2]=Quaternion.Euler(0,0,0);
        rotazioni5nemiche[3]=Quaternion.Euler(0,0,10);
        rotazioni5nemiche[4]=Quaternion.Euler(0,0,20);
        rotazionibasenemiche5[0]=Quaternion.Euler(0,0,-10);
        rotazionibasenemiche5[1]=Quaternion.Euler(0,0,-5);
        rotazionibasenemiche5[2]=Quaternion.Euler(0,0,0);
        rotazionibasenemiche5[3]=Quaternion.Euler(0,0,5);
        rotazionibasenemiche5[4]=Quaternion.Euler(0,0,10);
        rotazioni4[0]=Quaternion.Euler(0,0,20);
        rotazioni4[1]=Quaternion.Euler(0,0,10);
        rotazioni4[2]=Quaternion.Euler(0,0,-10);
        rotazioni4[3]=Quaternion.Euler(0,0,-20);
        rotazionibase4[0]=Quaternion.Euler(0,0,7.5f);
        rotazionibase4[1]=Quaternion.Euler(0,0,2.5f);
        rotazionibase4[2]=Quaternion.Euler(0,0,-2.5f);
        rotazionibase4[3]=Quaternion.Euler(0,0,-7.5f);
        rotazioni4nemiche[0]=Quaternion.Euler(0,0,-20);
        rotazioni4nemiche[1]=Quaternion.Euler(0,0,-10);
        rotazioni4nemiche[2]=Quaternion.Euler(0,0,10);
        rotazioni4nemiche[3]=Quaternion.Euler(0,0,20);
        rotazionibasenemiche4[0]=Quaternion.Euler(0,0,-7.5f);
        rotazionibasenemiche4[1]=Quaternion.Euler(0,0,-2.5f);
        rotazionibasenemiche4[2]=Quaternion.Euler(0,0,2.5f);
        rotazionibasenemiche4[3]=Quaternion.Euler(0,0,7.5f);
        rotazioni3[0]=Quaternion.Euler(0,0,15);
        rotazioni3[1]=Quaternion.Euler(0,0,0);
        rotazioni3[2]=Quaternion.Euler(0,0,-15);
        rotazionibase3[0]=Quaternion.Euler(0,0,5);
        rotazionibase3[1]=Quaternion.Euler(0,0,0);
        rotazionibase3[2]=Quaternion.Euler(0,0,-5);
        rotazioni3nemiche[0]=Quaternion.Euler(0,0,-15);
        rotazioni3nemiche[1]=Quaternion.Euler(0,0,0);
        rotazioni3nemiche[2]=Quaternion.Euler(0,0,15);
        rotazionibasenemiche3[0]=Quaternion.Euler(0,0,-5);
        rotazionibasenemiche3[1]=Quaternion.Euler(0,0,0);
        rotazionibasenemiche3[2]=Quaternion.Euler(0,0,5);
        rotazioni2[0]=Quaternion.Euler(0,0,10);
        rotazioni2[1]=Quaternion.Euler(0,0,-10);
        rotazionibase2[0]=Quaternion.Euler(0,0,2.5f);
        rotazionibase2[1]=Quaternion.Euler(0,0,-2.5f);
        rotazioni2nemiche[0]=Quaternion.Euler(0,0,-10);
        rotazioni2nemiche[1]=Quaternion.Euler(0,0,10);
        rotazionibasenemiche2[0]=Quaternion.Euler(0,0,-2.5f);
        rotazionibasenemiche2[1]=Quaternion.Euler(0,0,2.5f);
    }

    // Update is called once per frame
    void Update()
    { 
    }
    /// <summary>
    /// Button handler for leaving to the menu: plays the button sound when Suoni reads 0, activates
    /// the transition object, then hands the scene switch to AspettaMenu. The coroutine is started
    /// by its name string, so renaming AspettaMenu without changing the string makes the start fail
    /// at run time.
    /// </summary>
    public void Menu(){
        if(PlayerPrefs.GetInt("Suoni")==0){
            bottoni.Play();
        }
        transizioneappari.SetActive(true);
        StartCoroutine("AspettaMenu");
       }
    IEnumerator AspettaMenu()
    {
        // The one-second wait in scaled game time gives the transition object time to show before
        // the scene is replaced.
        yield return new WaitForSeconds(1f);
        // The object named Banner(Clone) is marked to survive the scene load, so it is kept across
        // the switch instead of being unloaded with this scene.
        DontDestroyOnLoad(GameObject.Find("Banner(Clone)")); 
        SceneManager.LoadScene("Menu");        
    }

    /// <summary>
    /// Replay handler with the same sound, transition and delayed load as Menu, but AspettaRigioca
    /// loads the Gioco scene.
    /// </summary>
    public void Rigioca(){
        if(PlayerPrefs.GetInt("Suoni")==0){
            bottoni.Play();
        }
        transizioneappari.SetActive(true);
        StartCoroutine("AspettaRigioca");
       }
    IEnumerator AspettaRigioca()
    {
        yield return new WaitForSeconds(1f);
        DontDestroyOnLoad(GameObject.Find("Banner(Clone)")); 
        SceneManager.LoadScene("Gioco");        
    }
    
    /// <summary>
    /// Pair check for two selected Player cards. When exactly two are selected and their
    /// identifiers match, it plays the vanish sound, resets the count, replaces every card whose
    /// seleziona flag is set with a Sparisci effect, destroys it and starts verificafine. With any
    /// other count, or a mismatch, the selection is left as it is. In every case attendi is cleared
    /// on all cards found at the start.
    /// </summary>
    public void verificacoppia(){
        GameObject[] carte;
        // The tag search runs before any Destroy call, and Destroy is deferred to the end of the
        // frame, so destroyed cards in this array can still be touched by the final attendi loop.
        carte=GameObject.FindGameObjectsWithTag("Player");
        if(carteselezionate==2){
            // Cards match when slots 0 and 1 hold equal identifiers: with 7 and 7 the pair goes;
            // with 7 and 3 nothing is removed and both stay selected.
            if(nomicarteselezionate[0]==nomicarteselezionate[1]){
                if(PlayerPrefs.GetInt("Suoni")==0){
                    Scompari.Play();
                }
                carteselezionate=0;
                for(int h=0;h<carte.Length;h++){
                // Cards are chosen by their own seleziona flag, not by identifier, so every card
                // flagged as selected is removed, whatever its identifier.
                if(carte[h].GetComponent<Carta>().seleziona){
                Instantiate(Resources.Load("Sparisci"),carte[h].transform.position,carte[h].transform.rotation);
                Destroy(carte[h]);
                }
                }
                // verificafine is started as a coroutine rather than called, so that it can wait
                // 0.3 seconds until the destroyed cards have left the scene before counting what
                // remains.
                StartCoroutine("verificafine");
            }
            
            }
            for(int a=0;a<carte.Length;a++){
               carte[a].GetComponent<Carta>().attendi=false;
        }
        }
        /// <summary>
        /// Ends the round; verificafine calls it when Mazzo.verificafinecarte is true and
        /// verificaesistenzacoppiegiocatore is false. It first hides trova. If the Mazzo count n is
        /// 0, the Player card is retargeted to the centre at scale 1, locked, the screen is
        /// darkened and perso is shown with the defeat sound. Otherwise a copy of the deck's first
        /// card and the Nemico card both go to the centre, and Eliminacarta runs the win sequence
        /// two seconds later.
        /// </summary>
        public void finepartita2(){
            trova.GetComponent<appari>().attiva=false;
           if(mazzo.GetComponent<Mazzo>().n==0){
            mazzo.GetComponent<Mazzo>().finepartita();
            // FindGameObjectWithTag returns a single Player-tagged object and the search is
            // repeated on each line; with one Player card left, every line targets that card, and
            // disabling its collider stops it from being clicked.
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().inizio=false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().posizione=new Vector3(0,0,0);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().dimensione=new Vector3(1,1,0);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().rotazione= Quaternion.Euler(0, 0, 0);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Carta>().finito=false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().sortingLayerName="Seleziona";
            GameObject.FindGameObjectWithTag("Player").GetComponent<BoxCollider2D>().enabled=false;
            scurisci.GetComponent<Scurisci>().attiva=true;
            turnoavv.GetComponent<appari>().attiva=false;
            if(PlayerPrefs.GetInt("Suoni")==0){
            sconfitta.Play();
            }
            perso.GetComponent<appari>().enabled=true;
            perso.GetComponent<appari>().attiva=true;
           }else{
            // The new card is a copy of mazzo.carte[0] spawned at the origin with that prefab's
            // rotation; its instance name, which Unity gives the (Clone) suffix, is stored in the
            // Nemico card's Retro.nome.
            GameObject carta=Instantiate(mazzo.GetComponent<Mazzo>().carte[0],new Vector3(0,0,0),mazzo.GetComponent<Mazzo>().carte[0].transform.rotation);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().nome=carta.name;
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().posizione=new Vector3(0,0,0);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().dimensione=new Vector3(1,1,0);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().rotazione= Quaternion.Euler(0, 0, 0);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().posa=false;
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().posizionato=false;
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().ruota=true;
            
            carta.GetComponent<SpriteRenderer>().sortingLayerName="Seleziona";
            carta.GetComponent<Carta>().inizio=false;
            carta.GetComponent<Carta>().dimensione=new Vector3(1,1,0);
            // The copy's real scale is set to 0.6 now while its dimensione field is 1.
            carta.transform.localScale=new Vector3(0.6f,0.6f,0);
            // Eliminacarta waits two seconds before removing the Player card and showing the win
            // sequence.
            StartCoroutine("Eliminacarta");
           }
                     
        }
        /// <summary>
        /// Second pair check, called by rimuovi2 after it removes a selection. On a match in slots
        /// 0 and 1 it hides Trovato and coppia, locks every Player card, spawns a scaled Sparisci
        /// at the origin, destroys the Finish-tagged object and the selected Player cards, and lays
        /// the rest out in the compact row. Then either the Nemico cards are fanned for the next
        /// pick, or, when only one Player card existed, the Nemico card and a deck copy go to the
        /// centre and Eliminacarta runs.
        /// </summary>
        public void verificacoppia2(){
            bool ultimacarta=false;
            bool pescacarta=false;
            GameObject[] carte;
            carte=GameObject.FindGameObjectsWithTag("Player");
            // ultimacarta means exactly one Player card existed when the check began; a mismatch
            // clears it, and without a match nothing after the pair branch acts because pescacarta
            // stays false.
            if(carte.Length==1){
                ultimacarta=true;
            }
            if(carteselezionate==2){
            if(nomicarteselezionate[0]==nomicarteselezionate[1]){
                Trovato.GetComponent<appari>().attiva=false;
                coppia.GetComponent<appari>().attiva=false;
                pescacarta=true;
                // Every Player card loses its collider and its attivaselezione flag, so no new
                // selection can start while the removal runs.
                for(int j=0;j<carte.Length;j++){
                    carte[j].GetComponent<BoxCollider2D>().enabled=false;
                    carte[j].GetComponent<Carta>().attivaselezione=false;
                }
                        // turnomio is shown only when cards remain; with the single card matched,
                        // the win branch below runs instead.
                        if(ultimacarta==false){
                        turnomio.GetComponent<appari>().attiva=true;
                        turnomio.GetComponent<appari>().enabled=true;
                        }
                // The effect spawned at the origin uses this object's rotation and is shrunk to
                // 0.6, the same scale given to the centre card in finepartita2 and in the
                // single-card branch below.
                GameObject sparisci=Instantiate(Resources.Load("Sparisci"),new Vector3(0,0,0),transform.rotation) as GameObject;
                sparisci.transform.localScale= new Vector3(0.6f,0.6f,0);
                // FindGameObjectWithTag returns one Finish-tagged object, so only that one object
                // is destroyed here.
                Destroy(GameObject.FindGameObjectWithTag("Finish"));
               carteselezionate=0;
                for(int h=0;h<carte.Length;h++){
                if(carte[h].GetComponent<Carta>().seleziona==true){
                Instantiate(Resources.Load("Sparisci"),carte[h].transform.position,carte[h].transform.rotation);
                carte[h].tag="Untagged";
                Destroy(carte[h]);
                }
                }
                 // Destroy takes effect only at the end of the frame, so the matched card is
                 // untagged first and the layout counts only the cards that stay.
                 riposizionacartebase();
                
            }else{
            ultimacarta=false;
            }
           
            }
            
            // Order matters: the compact Player layout has already run, and only now are the
            // Nemico cards fanned, with riposizionacartenemiche also enabling their colliders and
            // playing its sound.
            if(ultimacarta==false && pescacarta==true){
            {
            riposizionacartenemiche();
            }}else if (ultimacarta==true && pescacarta==true){
                // Single-card branch with the same centre setup as finepartita2, but the deck copy
                // takes the rotation of carte[0], the lone Player card; its transform is still
                // readable even if it was just destroyed, because Destroy is deferred to the end
                // of the frame.
                GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().posizione=new Vector3(0,0,0);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().dimensione=new Vector3(1,1,0);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().rotazione= Quaternion.Euler(0, 0, 0);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().posa=false;
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().posizionato=false;
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().ruota=true;
            GameObject carta=Instantiate(mazzo.GetComponent<Mazzo>().carte[0],new Vector3(0,0,0),carte[0].transform.rotation);
            
            carta.GetComponent<SpriteRenderer>().sortingLayerName="Seleziona";
            carta.GetComponent<Carta>().inizio=false;
            carta.GetComponent<Carta>().dimensione=new Vector3(1,1,0);
            GameObject.FindGameObjectWithTag("Nemico").GetComponent<Retro>().nome=carta.name;
            carta.transform.localScale=new Vector3(0.6f,0.6f,0);
            StartCoroutine("Eliminacarta");
            }
            // attendi is cleared on every card found at the start, including any destroyed earlier
            // in this frame.
            for(int h=0;h<carte.Length;h++){
               carte[h].GetComponent<Carta>().attendi=false;
        }
        }
        /// <summary>
        /// Win sequence. After two seconds it plays the vanish sound when Suoni reads 0, spawns
        /// Sparisci at scale 1 and Coppa at the Player-tagged card, destroys that card, shows
        /// vinto, calls Mazzo.finepartita, and plays the victory music and sound under their
        /// PlayerPrefs checks.
        /// </summary>
        IEnumerator Eliminacarta()
{
   
    yield return new WaitForSeconds(2);
    if(PlayerPrefs.GetInt("Suoni")==0){
            Scompari.Play();
    }
    // Each FindGameObjectWithTag call repeats the search; with one Player-tagged card left they
    // all return that card, and such a card must exist when this runs, since these lines read its
    // transform.
    GameObject sparisci=Instantiate(Resources.Load("Sparisci") ,GameObject.FindGameObjectWithTag("Player").transform.position,GameObject.FindGameObjectWithTag("Player").transform.rotation) as GameObject;
    sparisci.transform.localScale=new Vector3(1,1,0);
    Instantiate(Resources.Load("Coppa"),GameObject.FindGameObjectWithTag("Player").transform.position,GameObject.FindGameObjectWithTag("Player").transform.rotation);
   
    Destroy(GameObject.FindGameObjectWithTag("Player"));
    vinto.GetComponent<appari>().enabled=true;
    vinto.GetComponent<appari>().attiva=true;
    mazzo.GetComponent<Mazzo>().finepartita();     
            if(PlayerPrefs.GetInt("Musica")==0){
            musicavittoria.Play();
            }
            if(PlayerPrefs.GetInt("Suoni")==0){
            vittoria.Play();
            }       
}

        
        /// <summary>
        /// Withdraws the selection at index j, keeping each Player card's posizionevettore and the
        /// identifier list in step, then re-runs verificacoppia. Example with carteselezionate = 2
        /// and list [7, 3, 0, ...]: rimuovi(0) lowers the card at index 1 to 0, shifts the list to
        /// [3, 0, 0, ...] and leaves the count at 1, so verificacoppia only clears attendi.
        /// </summary>
        public void rimuovi(int j){
      
            GameObject[] carte;
            carte=GameObject.FindGameObjectsWithTag("Player");
            
            for(int i=0;i<carte.Length;i++){
                // Only cards whose stored index is above j move down by one; the card at j itself
                // keeps its value.
                if(carte[i].GetComponent<Carta>().posizionevettore>j){
                    carte[i].GetComponent<Carta>().posizionevettore--;
                }
            }
            // The shift reads up to index carteselezionate, one past the last valid entry, so the
            // count must stay below the array length of 20.
            for(int i=j;i<carteselezionate;i++){
                nomicarteselezionate[i]=nomicarteselezionate[i+1];
            }
            // Zeroing the slot at the old count keeps every slot at or past the new count at 0,
            // provided they were zero before the call.
            nomicarteselezionate[carteselezionate]=0;
            carteselezionate--;
            verificacoppia();
        }
        /// <summary>
        /// Same withdrawal as rimuovi, step for step, but it finishes with verificacoppia2 instead
        /// of verificacoppia.
        /// </summary>
        public void rimuovi2(int j){
      
            GameObject[] carte;
            carte=GameObject.FindGameObjectsWithTag("Player");
            
            for(int i=0;i<carte.Length;i++){
                if(carte[i].GetComponent<Carta>().posizionevettore>j){
                    carte[i].GetComponent<Carta>().posizionevettore--;
                }
            }
            for(int i=j;i<carteselezionate;i++){
                nomicarteselezionate[i]=nomicarteselezionate[i+1];
            }
            nomicarteselezionate[carteselezionate]=0;
            carteselezionate--;
            verificacoppia2();
        }
    /// <summary>
    /// End-of-hand check. After 0.3 seconds, if dealing has finished, Mazzo.verificafinecarte is
    /// false and Mazzo reports no pair, it compares the numbers parsed from the remaining card
    /// names itself. When no number repeats it runs once, guarded by termina: it clears selections,
    /// locks the cards and, a second later, either fans the hand and starts Mazzo.pesca or darkens
    /// the screen and shows turnomio. If verificafinecarte is true instead, it calls finepartita2.
    /// </summary>
    IEnumerator verificafine(){
        // The delay lets the Destroy calls from verificacoppia complete, so the tag search below
        // no longer returns the removed cards.
        yield return new WaitForSeconds(0.3f);
         if(finedistribuzione==true&& mazzo.GetComponent<Mazzo>().verificafinecarte()==false && mazzo.GetComponent<Mazzo>().verificaesistenzacoppiegiocatore()==false){
        bool finito=true;
        GameObject[] carte;
        carte=GameObject.FindGameObjectsWithTag("Player");
         for(int i=0;i<carte.Length;i++){
            int valore1=0;
                        // The card value is the leading number of the object name: the four exact
                        // names 10B(Clone), 10C(Clone), 10D(Clone) and 10S(Clone) keep two
                        // characters, every other name keeps one. So 7C(Clone) gives 7 and
                        // 10D(Clone) gives 10; any other name with a two-digit prefix is read as
                        // its first digit.
                        if(carte[i].name!="10B(Clone)" &&carte[i].name!="10C(Clone)"&&carte[i].name!="10D(Clone)" && carte[i].name!="10S(Clone)"){
              valore1=int.Parse(carte[i].name.Remove(1));
          }else{
              valore1=int.Parse(carte[i].name.Remove(2));
          }
            for(int j=0;j<carte.Length;j++){
                if(i!=j){
                    int valore2=0;
                        if(carte[j].name!="10B(Clone)" &&carte[j].name!="10C(Clone)"&&carte[j].name!="10D(Clone)" && carte[j].name!="10S(Clone)"){
              valore2=int.Parse(carte[j].name.Remove(1));
          }else{
              valore2=int.Parse(carte[j].name.Remove(2));
          }
                    // Any two different cards with equal values clear finito; the double loop
                    // compares every ordered pair, so n cards cost n*(n-1) comparisons, 90 for a
                    // hand of ten.
                    if(valore1==valore2){
                        finito=false;
                    }
                }
            }
        }
        // termina makes this branch run once; later calls with the same state skip it even though
        // the condition still holds.
        if(finito==true && termina==false){
            termina=true;
            carteselezionate=0;
            bool trovato=false;
        for(int i=0;i<carte.Length;i++){
            carte[i].GetComponent<Carta>().seleziona=false;
            carte[i].GetComponent<Carta>().inizio=false;
            carte[i].GetComponent<BoxCollider2D>().enabled=false;
            // trovato is set when any remaining card's name starts with the character 9, and it
            // picks the branch taken after the one-second wait.
            if(carte[i].name.Remove(1)=="9"){
                trovato=true;
            }
        }
        riposizionacartebase();
        trova.GetComponent<appari>().attiva=false;
        yield return new WaitForSeconds(1f);
        // After the pause, the trovato branch replaces the compact layout with the wide arc, which
        // also shows turnoavv, and starts Mazzo.pesca; the other branch applies the compact layout
        // again, fans the Nemico cards, darkens the screen and shows turnomio.
        if(trovato==true){riposizionacarte();mazzo.GetComponent<Mazzo>().StartCoroutine("pesca");}else{riposizionacartebase();riposizionacartenemiche();scurisci.GetComponent<Scurisci>().attiva=true;turnomio.GetComponent<appari>().attiva=true;turnomio.GetComponent<appari>().enabled=true;}
        }
        }else if(finedistribuzione==true && mazzo.GetComponent<Mazzo>().verificafinecarte()==true &&
          mazzo.GetComponent<Mazzo>().verificaesistenzacoppiegiocatore()==false){
              // Reached only when dealing has finished, Mazzo.verificafinecarte is true and Mazzo
              // reports no pair; finepartita2 then picks the outcome from the Mazzo count n.
              finepartita2();
          }
    }

     /// <summary>
     /// Lays the Player cards out in the wide arc and shows turnoavv. The number of Player-tagged
     /// cards picks the table; card i gets entry i, sortingOrder i+1 so later cards draw over
     /// earlier ones, and a scale that shrinks as the hand grows: 0.6 for two to four cards, 0.5
     /// for five, 0.45 for six, 0.4 for seven, 0.35 for eight or nine and 0.33 for ten. Every
     /// card's finito flag is cleared at the end.
     /// </summary>
     public void riposizionacarte(){
         turnoavv.GetComponent<appari>().attiva=true;
         turnoavv.GetComponent<appari>().enabled=true;
         GameObject[] carte;
        carte=GameObject.FindGameObjectsWithTag("Player");
        // A count of 0 or above 10 matches no branch, so the cards keep their targets, though
        // finito is still cleared.
        if(carte.Length==10){
        for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni10[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni10[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.33f,0.33f,0);
           }
        }else if(carte.Length==9){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni9[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni9[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.35f,0.35f,0);
           }
        }else if(carte.Length==8){
             for(int i=0;i<carte. Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni8[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni8[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.35f,0.35f,0);
           }
        }else if(carte.Length==7){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni7[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni7[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.4f,0.4f,0);
           }
        }else if(carte.Length==6){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni6[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni6[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.45f,0.45f,0);
           }
        }else if(carte.Length==5){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni5[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni5[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.5f,0.5f,0);
           }
        }else if(carte.Length==4){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni4[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni4[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.6f,0.6f,0);
           }
        }else if(carte.Length==3){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni3[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni3[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.6f,0.6f,0);
           }
        }else if(carte.Length==2){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizioni2[i];
           carte[i].GetComponent<Carta>().rotazione=rotazioni2[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.6f,0.6f,0);
           }
        }else if(carte.Length==1){
            // A single card has no table: it is centred at (0, -1.5), upright, at scale 0.6.
            carte[0].GetComponent<SpriteRenderer>().sortingOrder=1;
           carte[0].GetComponent<Carta>().posizione=new Vector3(0,-1.5f,0);
           carte[0].GetComponent<Carta>().rotazione=Quaternion.Euler(0,0,0);
           carte[0].GetComponent<Carta>().dimensione=new Vector3(0.6f,0.6f,0);
        }
        for(int i=0;i<carte.Length;i++){
            carte[i].GetComponent<Carta>().finito=false;
        }
     }
         /// <summary>
         /// Compact counterpart of riposizionacarte: hides turnoavv and puts the Player cards in
         /// the tight row near y = -3 using the posizionibase tables, at scale 0.3 for every hand
         /// size. Sorting order and the finito reset work the same way.
         /// </summary>
         public void riposizionacartebase()
     {
         turnoavv.GetComponent<appari>().attiva=false;
        GameObject[] carte;
        carte=GameObject.FindGameObjectsWithTag("Player");
        if(carte.Length==10){
        for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase10[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase10[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==9){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase9[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase9[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==8){
             for(int i=0;i<carte. Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase8[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase8[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==7){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase7[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase7[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==6){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase6[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase6[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==5){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase5[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase5[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==4){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase4[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase4[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==3){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase3[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase3[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==2){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Carta>().posizione=posizionibase2[i];
           carte[i].GetComponent<Carta>().rotazione=rotazionibase2[i];
           carte[i].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
           }
        }else if(carte.Length==1){
            // A lone card sits at (0, -2.5), upright, at scale 0.3.
            carte[0].GetComponent<SpriteRenderer>().sortingOrder=1;
           carte[0].GetComponent<Carta>().posizione=new Vector3(0,-2.5f,0);
           carte[0].GetComponent<Carta>().rotazione=Quaternion.Euler(0,0,0);
           carte[0].GetComponent<Carta>().dimensione=new Vector3(0.3f,0.3f,0);
        }
        for(int i=0;i<carte.Length;i++){
            carte[i].GetComponent<Carta>().finito=false;
        }
     }
     /// <summary>
     /// Fans the Nemico cards at the top using the nemiche tables. It plays toccaate when Suoni
     /// reads 0, moves every Nemico card to the Seleziona sorting layer and enables its collider so
     /// it can be clicked, then sets position, rotation and scale by count with the same scale
     /// steps as riposizionacarte, clearing posizionato on each card.
     /// </summary>
     public void riposizionacartenemiche(){
         if(PlayerPrefs.GetInt("Suoni")==0){
            toccaate.Play();
         }
          GameObject[] carte;
        carte=GameObject.FindGameObjectsWithTag("Nemico");
        // Layer and collider change for every Nemico card before the count is checked, so they
        // change even when the count has no table.
        for(int i=0;i<carte.Length;i++){
            carte[i].GetComponent<SpriteRenderer>().sortingLayerName="Seleziona";
            carte[i].GetComponent<BoxCollider2D>().enabled=true;
        }
        if(carte.Length==10){
        for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni10nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni10nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.33f,0.33f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==9){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni9nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni9nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.35f,0.35f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==8){
             for(int i=0;i<carte. Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni8nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni8nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.35f,0.35f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==7){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni7nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni7nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.4f,0.4f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==6){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni6nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni6nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.45f,0.45f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==5){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni5nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni5nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.5f,0.5f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==4){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni4nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni4nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.6f,0.6f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==3){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni3nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni3nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.6f,0.6f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==2){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizioni2nemiche[i];
           carte[i].GetComponent<Retro>().rotazione=rotazioni2nemiche[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.6f,0.6f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==1){
            // A lone Nemico card is centred at (0, 2.5), upright, at scale 0.6.
            carte[0].GetComponent<SpriteRenderer>().sortingOrder=1;
           carte[0].GetComponent<Retro>().posizione=new Vector3(0,2.5f,0);
           carte[0].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[0].GetComponent<Retro>().dimensione=new Vector3(0.6f,0.6f,0);
           carte[0].GetComponent<Retro>().posizionato=false;
        }
     }
     /// <summary>
     /// Gathers the Nemico cards at one point: for any count from 1 to 10, each card's target
     /// becomes posizionibasenemiche9[4], which is (0, 3, 0), upright at scale 0.3, with
     /// posizionato cleared. All ten branches do the same, sortingOrder is left alone, and a count
     /// of 0 or above 10 changes nothing.
     /// </summary>
     public void mischianemico(){
           GameObject[] carte;
        carte=GameObject.FindGameObjectsWithTag("Nemico");
        if(carte.Length==10){
        for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==9){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==8){
             for(int i=0;i<carte. Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==7){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==6){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==5){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==4){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==3){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==2){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[i].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==1){
            carte[0].GetComponent<Retro>().posizione=posizionibasenemiche9[4];
           carte[0].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[0].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[0].GetComponent<Retro>().posizionato=false;
        }
     }
     /// <summary>
     /// Compact Nemico row at the top, mirroring riposizionacartebase with the posizionibasenemiche
     /// tables, sortingOrder i+1, scale 0.3 and posizionato cleared; unlike riposizionacartenemiche
     /// it changes neither sorting layer nor colliders and plays no sound.
     /// </summary>
     public void riposizionacartenemichebase(){
          GameObject[] carte;
        carte=GameObject.FindGameObjectsWithTag("Nemico");
        if(carte.Length==10){
        for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche10[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche10[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==9){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche9[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche9[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==8){
             for(int i=0;i<carte. Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche8[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche8[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==7){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche7[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche7[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==6){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche6[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche6[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==5){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche5[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche5[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==4){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche4[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche4[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==3){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche3[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche3[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==2){
             for(int i=0;i<carte.Length;i++){
           carte[i].GetComponent<SpriteRenderer>().sortingOrder=i+1;
           carte[i].GetComponent<Retro>().posizione=posizionibasenemiche2[i];
           carte[i].GetComponent<Retro>().rotazione=rotazionibasenemiche2[i];
           carte[i].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[i].GetComponent<Retro>().posizionato=false;
           }
        }else if(carte.Length==1){
            carte[0].GetComponent<SpriteRenderer>().sortingOrder=1;
           // A lone Nemico card sits at (0, 3), upright, at scale 0.3, the same point
           // mischianemico uses for every card.
           carte[0].GetComponent<Retro>().posizione=new Vector3(0,3,0);
           carte[0].GetComponent<Retro>().rotazione=Quaternion.Euler(0,0,0);
           carte[0].GetComponent<Retro>().dimensione=new Vector3(0.3f,0.3f,0);
           carte[0].GetComponent<Retro>().posizionato=false;
        }
     }
    /// <summary>
    /// Unity calls this with true when the application pauses and with false when it resumes; only
    /// the pause case acts.
    /// </summary>
    void OnApplicationPause (bool pause)
    {
        if(pause)
        {
            // Builds a Java object from its class name through Unity's Android bridge;
            // AndroidJavaObject works only in an Android player.
            AndroidJavaObject AndroidNotifier = new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");
 
            // Calls the Java class's static sendNotification method with three fixed strings and
            // an integer, on every pause.
            AndroidNotifier.CallStatic("sendNotification", "Ciuccio", "Notifica!", "Tenta la fortuna, gioca una partita!", 10);
        }
    }
}
