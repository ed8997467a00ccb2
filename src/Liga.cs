/*
 * Builds the league bracket from the team stored under "elegido" (1 to 4): the player's flag goes
 * in the first slot, the other three of españa, Alemania, Dinamarca and Francia fill the next
 * three, and Croacia, Brasil, Japon and catar fill the rest. When "sigueLiga" is 1, the winners
 * row is shown and the "partidos" counter is advanced; a count of 4 swaps to the final-match
 * canvas. Update then waits four seconds on whichever canvas is active and loads the "balonmano"
 * scene. It keeps "eligeLiga" at 1 during a league and clears it before the final.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Liga : MonoBehaviour
{
    public int equipoElegido;
    public int numRandom2;
    public int numRandom3;
    public int numRandom4;
    public int numRandom5;
    public int numRandom6;
    public int numRandom7;
    public int numRandom8;
    public int numPaisespaña;
    public int numPaisAlemania;
    public int numPaisFrancia;
    public int numPaisDinamarca;
    public int numPaisCroacia;
    public int numPaisBrasil;
    public int numPaisJapon;
    public int numPaiscatar;
    public Image imagen1;
    public Image imagen2;
    public Image imagen3;
    public Image imagen4;
    public Image imagen5;
    public Image imagen6;
    public Image imagen7;
    public Image imagen8;
    public Image imagenGanador1;
    public Image imagenGanador2;
    public Image imagenGanador3;
    public Image imagenGanador4;
    public Image ultimoPartidoPlayer;
    public Image ultimoPartidoCPU;
    public Sprite españa;
    public Sprite Alemania;
    public Sprite Francia;
    public Sprite Dinamarca;
    public Sprite Croacia;
    public Sprite Brasil;
    public Sprite Japon;
    public Sprite catar;
    public bool empezar;
    public bool numero1OK;
    public bool numero2OK;
    /// <summary>
    /// Shared by both canvas timers in Update and never reset here, so it counts from scene start.
    /// </summary>
    public float tiempo;
    public GameObject canvasLiga;
    public int sigueLiga;
    public int numPartidos;
    public GameObject canvasUltimoPartido;
    // Start is called before the first frame update
    void Start()
    {
       
        // An "elegido" value outside 1 to 4 leaves imagen1 with the sprite it already has.
        equipoElegido = PlayerPrefs.GetInt("elegido");
        imagenGanador1.enabled = false;
        imagenGanador2.enabled = false;
        imagenGanador3.enabled = false;
        imagenGanador4.enabled = false;
        if (equipoElegido == 1){imagen1.sprite = españa;}
        if (equipoElegido == 2){imagen1.sprite = Alemania;}
        if (equipoElegido == 3) {imagen1.sprite = Dinamarca;}
        if (equipoElegido == 4) {imagen1.sprite = Francia;}
        // These checks compare sprites rather than the number, so they follow whatever imagen1
        // ended up showing; for example, elegido 3 gives Dinamarca first, then españa, Alemania
        // and Francia.
        if(imagen1.sprite == españa)
        {
            imagen2.sprite = Alemania;
            imagen3.sprite = Dinamarca;
            imagen4.sprite = Francia;
        }
        if (imagen1.sprite == Alemania)
        {
            imagen2.sprite = españa;
            imagen3.sprite = Dinamarca;
            imagen4.sprite = Francia;
        }
        if (imagen1.sprite == Dinamarca)
        {
            imagen2.sprite = españa;
            imagen3.sprite = Alemania;
            imagen4.sprite = Francia;
        }
        if (imagen1.sprite == Francia)
        {
            imagen2.sprite = españa;
            imagen3.sprite = Alemania;
            imagen4.sprite = Dinamarca;
        }
        imagen5.sprite = Croacia;
        imagen6.sprite = Brasil;
        imagen7.sprite = Japon;
        imagen8.sprite = catar;
        sigueLiga = PlayerPrefs.GetInt("sigueLiga");
        if (sigueLiga == 1)
        {
            imagenGanador1.enabled = true;
            imagenGanador2.enabled = true;
            imagenGanador3.enabled = true;
            imagenGanador4.enabled = true;
            // The stored count is doubled and the key is then set to 2, so a first continuation
            // that reads 0 stores 2, and the next one reads 2, doubles it to 4 and opens the final
            // below.
            numPartidos = PlayerPrefs.GetInt("partidos");
            numPartidos = numPartidos + numPartidos;
            PlayerPrefs.SetInt("partidos", 2);
            PlayerPrefs.SetInt("eligeLiga", 1);
            if (equipoElegido == 1)
            {
                imagenGanador1.sprite = españa;
            }
            if (equipoElegido == 2)
            {
                imagenGanador1.sprite = Alemania;
            }
            if (equipoElegido == 3)
            {
                imagenGanador1.sprite = Dinamarca;
            }
            if (equipoElegido == 4)
            {
                imagenGanador1.sprite = Francia;
            }


            // Francia takes the second winner slot unless imagen1 shows Francia, in which case
            // Alemania does; if imagen1 shows none of the four, the slot keeps its sprite.
            if (imagen1.sprite == españa)
            {
                imagenGanador2.sprite = Francia;
            }
            if (imagen1.sprite == Alemania)
            {
                imagenGanador2.sprite = Francia;
            }
            if (imagen1.sprite == Dinamarca)
            {
                imagenGanador2.sprite = Francia;
            }
            if (imagen1.sprite == Francia)
            {
                imagenGanador2.sprite = Alemania;
            }
            imagenGanador3.sprite = Japon;
            imagenGanador4.sprite = Brasil;
        }
        // numPartidos is only read from prefs when sigueLiga is 1; otherwise this test uses the
        // field's existing value.
        if(numPartidos == 4)
        {
            canvasUltimoPartido.SetActive(true);
            canvasLiga.SetActive(false);
            if (equipoElegido == 1)
            {
                ultimoPartidoPlayer.sprite = españa;
            }
            if (equipoElegido == 2)
            {
                ultimoPartidoPlayer.sprite = Alemania;
            }
            if (equipoElegido == 3)
            {
                ultimoPartidoPlayer.sprite = Dinamarca;
            }
            if (equipoElegido == 4)
            {
                ultimoPartidoPlayer.sprite = Francia;
            }
            ultimoPartidoCPU.sprite = Japon;
            // This reset to 0 replaces the 2 written above, so the count starts over after the
            // final.
            PlayerPrefs.SetInt("partidos", 0);
        }
    }


    // Update is called once per frame
    void Update()
    {
        if(canvasLiga.activeSelf == true)
        {
            tiempo = tiempo + 1 * Time.deltaTime;
            if(tiempo > 4f)
            {
                SceneManager.LoadScene("balonmano");
            }
        }
        if(sigueLiga == 1)
        {
            // Written every frame; menuElegir.Update also writes this key every frame from its own
            // field.
            PlayerPrefs.SetInt("eligeLiga", 1);
        }
        if (canvasUltimoPartido.activeSelf == true)
        {
            tiempo = tiempo + 1 * Time.deltaTime;
            if (tiempo > 4f)
            {
                // This write comes after the sigueLiga write in this method, so 0 is the last
                // value Update leaves before the load.
                PlayerPrefs.SetInt("eligeLiga", 0);
                SceneManager.LoadScene("balonmano");
            }
        }
    }
}
