/*
 * Ball controller for the handball match scene. Start shows the team object picked in the menu and
 * places the ball at the keeper of the side that restarts play. Each frame it keeps the ball's z
 * at or above -8.12 and publishes which of the two field players is nearer. It reloads the scene
 * three seconds after the ball leaves past either end or after a goal, and redraws both scores.
 * Scores, the restarting side and the winner live in PlayerPrefs, so they survive each reload of
 * "balonmano".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class pelota : MonoBehaviour {
    public Rigidbody Rpelota;
    public Vector3 bote;
    public Vector3 boteUp;
    public float PosicionInicial;

    public int jugadorCorriendo;

    public Vector3 PosicionGol;


    public int contadorMarcadorPlayer;
    public int EquipoQueSaca;
    public int contadorMarcadorContrario;
    public int MarContrario;
    public UnityEngine.UI.Text marcadorPlayer;
    public UnityEngine.UI.Text marcadorContrario;

    public GameObject Jugador1;
    public GameObject Jugador2;
    public float distanciaJugador1;
    public float distanciaJugador2;

    public GameObject PorteroJugador;
    public GameObject PorteroOponente;

    public int Jugador1MasCerca;

    public ConstantForce fuerzaPelota;
    public Vector3 fuerza0;
    public float tiempo;
    public bool cambiaEscena;

    public int jugadorLibre;
    public bool tocaPorteria;

    public GameObject españa;
    public GameObject francia;
    public GameObject alemania;
    public GameObject dinamarca;
    public int equipoVictoria;
    public int equipoElegido;

    void Start() {
        PosicionInicial = .7f;
        // "elegido" is written by the team menu: 1 España, 2 Alemania, 3 Dinamarca, 4 Francia. Any
        // other value, such as 0 when the key was never set, leaves all four objects as the scene
        // has them.
        equipoElegido = PlayerPrefs.GetInt("elegido");
        if (equipoElegido == 1)
        {
            españa.SetActive(true);
            francia.SetActive(false);
            alemania.SetActive(false);
            dinamarca.SetActive(false);
        }
        if (equipoElegido == 2)
        {
            españa.SetActive(false);
            francia.SetActive(false);
            alemania.SetActive(true);
            dinamarca.SetActive(false);
        }
        if (equipoElegido == 3)
        {
            españa.SetActive(false);
            francia.SetActive(false);
            alemania.SetActive(false);
            dinamarca.SetActive(true);
        }
        if (equipoElegido == 4)
        {
            españa.SetActive(false);
            francia.SetActive(true);
            alemania.SetActive(false);
            dinamarca.SetActive(false);
        }

        // 2 starts the ball at the opponent's keeper and 1 at the player's; any other value leaves
        // it at its scene position.
        EquipoQueSaca = PlayerPrefs.GetInt("equipoSaca");
        if (EquipoQueSaca == 2)
        {
            transform.position = PorteroOponente.transform.position;
        }
        if (EquipoQueSaca == 1)
        {
            transform.position = PorteroJugador.transform.position;
        }

    }
    void Update() {
        // The player's goals against the CPU's ("puntcpu"). A tie counts as team 2.
        if (contadorMarcadorPlayer > MarContrario)
        {
            equipoVictoria = 1;
        }
        else
        {
            equipoVictoria = 2;
        }
        // Written every frame so the value is current whenever the scene changes; it compares the
        // scores loaded at the end of the previous Update.
        PlayerPrefs.SetInt("equipoVictoria", equipoVictoria);
        EquipoQueSaca = PlayerPrefs.GetInt("equipoSaca");
        if (transform.position.z < -8.12f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -8.12f);
        }
        distanciaJugador1 = Vector3.Distance(transform.position, Jugador1.transform.position);
        distanciaJugador2 = Vector3.Distance(transform.position, Jugador2.transform.position);

        // A tie goes to Jugador2, giving jugadorLibre 1.
        if (distanciaJugador1 < distanciaJugador2)
        {
            jugadorLibre = 0;
            PlayerPrefs.SetInt("jugadorCercano", jugadorLibre);
        }
        else
        {
            jugadorLibre = 1;
            PlayerPrefs.SetInt("jugadorCercano", jugadorLibre);
        }

        // tiempo counts the seconds the ball stays beyond x 18; after 3 the scene reloads with the
        // player's side (1) restarting. LoadScene takes effect after this frame, so the lines
        // after it still run and the PlayerPrefs write lands.
        if (transform.position.x > 18)
        {
            
            tiempo += 1 * Time.deltaTime;
  
            if (tiempo > 3)
            {
                SceneManager.LoadScene("balonmano");
                tiempo = 0;
                EquipoQueSaca = 1;
                PlayerPrefs.SetInt("equipoSaca", EquipoQueSaca);
            }
        }

        // Past x -18.9 the opponent's side (2) restarts instead.
        if (transform.position.x < -18.9f)
        {
            tiempo += 1 * Time.deltaTime;

            if (tiempo > 3)
            {
                SceneManager.LoadScene("balonmano");
                tiempo = 0;
                EquipoQueSaca = 2;
                PlayerPrefs.SetInt("equipoSaca", EquipoQueSaca);
            }
        }
        
        
        // After a goal the restarting side was already saved by OnTriggerEnter. tiempo is shared
        // by all three blocks, so when two apply in one frame it grows twice as fast and can reach
        // 3 in about 1.5 seconds.
        if (cambiaEscena == true)
        {
            tiempo += 1 * Time.deltaTime;

            if (tiempo > 3)
            {
                SceneManager.LoadScene("balonmano");
                tiempo = 0;
            }
        }


        // Reread every frame, which also picks up the CPU goal that OnTriggerEnter saved.
        MarContrario = PlayerPrefs.GetInt("puntcpu");
        contadorMarcadorPlayer = PlayerPrefs.GetInt("puntuacionPlayer");
        marcadorPlayer.text = contadorMarcadorPlayer.ToString();
        marcadorContrario.text = MarContrario.ToString();

    }
    public void OnTriggerEnter(Collider InfoAcceso) {

        // A goal counts once: a ball coming back into a goal before the reload adds nothing.
        if (InfoAcceso.tag == "porteriaContrario" && cambiaEscena == false) {
            // The player scored, so the opponent (2) restarts from its keeper.
            EquipoQueSaca = 2;
            PlayerPrefs.SetInt("equipoSaca", EquipoQueSaca);
            contadorMarcadorPlayer = contadorMarcadorPlayer + 1;
            PlayerPrefs.SetInt("puntuacionPlayer", contadorMarcadorPlayer);
            cambiaEscena = true;
            
        }

        if (InfoAcceso.tag == "porteria" && cambiaEscena == false) {
            tocaPorteria = true;
            // Adds to the value loaded in the last Update and saves it; the player's keeper (1)
            // restarts.
            MarContrario = MarContrario + 1;
            cambiaEscena = true;
            EquipoQueSaca = 1;
            PlayerPrefs.SetInt("equipoSaca", EquipoQueSaca);
            PlayerPrefs.SetInt("puntcpu", MarContrario);
        }

        if (InfoAcceso.tag == "player") {
            // Touching a player resets the ball's constant force to fuerza0.
            fuerzaPelota.force = fuerza0;
        }
    }
}
