/*
 * Goalkeeper behaviour used by both keepers, branching on the object name: "porterocontrario" for
 * the opponent and "portero" for the player's. Ball triggers set posesion and publish the keeper's
 * possession to PlayerPrefs. Each Update reads the field players' possession keys, keeps a held
 * ball at brazo with only the throw button shown, and moves a thrown ball toward the nearer field
 * player. A throw starts from Sacar or, for the opponent, on its own after three seconds; it stops
 * once a field player or an opponent has the ball.
 */
using UnityEngine;
using UnityEngine.UI;

public class portero : MonoBehaviour {
    public GameObject balon;
    public GameObject jugador1;
    public GameObject jugador2;
    public GameObject jugadorElegido;
    public Vector3 posicion;
    public float distanciaBalonX;
    public float distanciaBalonZ;
    public bool parada;
    public bool sacar;
    public bool jugadorPosesion;
    public Animator porteroContrario;
    public GameObject brazo;
    public bool posesion;
    public int posesionPorteroIA;
    public int posesionPortero;

    public float distanciaJugador1;
    public float distanciaJugador2;
    public Vector3 direccionSaque;

    public int posesionPlayer;
    public int posesionPlayer2;

    public int pelotaContrario1;
    public int pelotaContrario2;
    public GameObject botonSacar;
    public GameObject botonTirar;
    public GameObject botonPasar; 
    public GameObject botonDefensa;

    public float Tiempo;
    public float DistaciaPelota;
    public bool LevantarManos;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        DistaciaPelota = Vector3.Distance(transform.position,balon.transform.position);
        posesionPlayer = PlayerPrefs.GetInt("jugador");
        posesionPlayer2 = PlayerPrefs.GetInt("jugador1");
        pelotaContrario1 = PlayerPrefs.GetInt("pelotaContrario1");
        pelotaContrario2 = PlayerPrefs.GetInt("pelotaContrario2");
        // Receives the LevantarManos value set further down in the previous frame.
        porteroContrario.SetBool("levantarManos", LevantarManos);
        // When an opponent player has the ball, both keepers clear the "posesionPortero" key.
        if (pelotaContrario1 == 1 || pelotaContrario2 == 1)
        {
            posesionPortero = 0;
            PlayerPrefs.SetInt("posesionPortero", posesionPortero);
        }
        if (gameObject.name == "porterocontrario")
        {
            if (pelotaContrario1 ==1 || pelotaContrario2 == 1)
            {
                sacar = false;
            }
            if(posesion == true)
            {
                // The opponent keeper throws out on its own after holding the ball 3 seconds. Tiempo
                // only accumulates while it holds the ball, and starts again for the next catch.
                Tiempo += 1 * Time.deltaTime;
                if (Tiempo > 3)
                {
                    parada = false;
                    sacar = true;
                    Tiempo = 0;
                }
            }
           
        }
        // Either "jugador" or "jugador1" being nonzero means a field player has the ball, which
        // ends any throw in progress.
        if (posesionPlayer == 0 && posesionPlayer2 == 0)
        {
            jugadorPosesion = false;
        }
        else
        {
            jugadorPosesion = true;
        }
		if(jugadorPosesion == true)
        {
            sacar = false;
        }
        distanciaJugador1 = Vector3.Distance(transform.position, jugador1.transform.position);
        distanciaJugador2 = Vector3.Distance(transform.position, jugador2.transform.position);


        // A tie picks jugador2.
        if (distanciaJugador1 < distanciaJugador2)
        {
            jugadorElegido = jugador1;
        }
        else
        {
            jugadorElegido = jugador2;
        }
        // The ball moves 1/30 of the keeper-to-player vector each frame. For a player 15 units
        // away, that is 0.5 units per frame, in world space whatever the ball's turn.
        direccionSaque = jugadorElegido.transform.position - transform.position;
        direccionSaque = direccionSaque / 30;
        // sacar stays true across frames, so the ball keeps moving until a field player or
        // opponent takes it. posesion is cleared here before the next check so the ball is not
        // pulled back to brazo.
        if (sacar == true)
        {
           

            balon.transform.Translate(direccionSaque, Space.World);
            posesion = false;   
        }
        if(posesion == true)
        {
            // Pinned to the keeper's hand every frame while held.
            balon.transform.position = brazo.transform.position;
            botonPasar.SetActive(false);
            botonTirar.SetActive(false);
            botonSacar.SetActive(true);
        }
        if (posesion == false)
        {
            botonSacar.SetActive(false);
            // Hands go up only while the ball is between 7 and 8 units away: at 7.5 they rise, at
            // 6 or 9 they drop.
            if(DistaciaPelota < 8 && DistaciaPelota > 7)
            {
                parada = false;
                LevantarManos = true;
            }
            else { LevantarManos = false;}
        }
        // Sent before the closeness check below, so a parada set there reaches the Animator on the
        // next frame.
        porteroContrario.SetBool("parada", parada);
            posicion = transform.position - balon.transform.position;


        distanciaBalonX = balon.transform.position.x - transform.position.x;
        distanciaBalonZ = balon.transform.position.z - transform.position.z;
        // Only a ball right in front of the keeper, within ±0.7 in X and ±0.5 in Z, sets parada.
        if (distanciaBalonX < 0.7 && distanciaBalonX > -0.7f && distanciaBalonZ < 0.5f && distanciaBalonZ > -0.5f)
        {
            parada = true;
        }
    }
    public void OnTriggerEnter(Collider InfoAcceso)
    {
        // Whatever the keeper's name, posesion becomes true; the opponent also saves
        // "posesionPorteroIA" and the player's keeper "posesionPortero".
        if (InfoAcceso.tag == "pelota")
        {
            if(gameObject.name == "porterocontrario")
            {
                posesionPorteroIA = 1;
                PlayerPrefs.SetInt("posesionPorteroIA", posesionPorteroIA);
                posesion = true;
                parada = true;
            }
            if (gameObject.name == "portero")
            {
                parada = true;
                posesionPortero = 1;
                PlayerPrefs.SetInt("posesionPortero", posesionPortero);
            }
            posesion = true;
        }

    }
    public void OnTriggerExit(Collider InfoAcceso)
    {
        // Mirrors the entry: both keys go back to 0, and only the opponent also clears parada.
        if (InfoAcceso.tag == "pelota")
        {
            if (gameObject.name == "porterocontrario")
            {
                parada = false;
                posesionPorteroIA = 0;
                PlayerPrefs.SetInt("posesionPorteroIA", posesionPorteroIA);
                posesion = false;
            }
            if (gameObject.name == "portero")
            {
                posesionPortero = 0;
                PlayerPrefs.SetInt("posesionPortero", posesionPortero);

            }
            posesion = false;
        }

    }
    /// <summary>
    /// Public entry that starts a throw, such as from the throw button shown while posesion is
    /// true.
    /// </summary>
    public void Sacar ()
    {

            sacar = true;
        
    }
}
