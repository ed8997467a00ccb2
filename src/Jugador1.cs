using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Mirror of Jugador for the teammate. It writes "jugador1" and reads "jugador", so each player
/// sees the other's possession.
/// </summary>
public class Jugador1 : MonoBehaviour
{
    public GameObject jugador2;
    public GameObject jugador1;
    public GameObject pelota;
    public Animator pase;
    public bool pulsaPasar;

    public bool pelotarecibida;
    public bool detectada;
    public Vector3 posicion;
    public Vector3 posicion2;

    public float tiempo;
    public int otroJugador;
    public Jugador TienePelota;
    public bool tirar;
    public float velocidad;
    public int detectadaPorteria;
    public GameObject aroPosesion;
    public Rigidbody RiggiPelota;
    public int pelotaContrario1;
    public int posesionPorteroContrario;
    public int pelotaContrario2;
    public int detectadaPelotaIA;
    public int equipoElegido;
    // Start is called before the first frame update
    void Start()
    {
      // Names must stay "jugador" or "equipo"; the ball lookups in both player classes find
      // objects by these names.
      gameObject.name = "equipo";
      equipoElegido = PlayerPrefs.GetInt("elegido");
      velocidad = 5;
    }

    // Update is called once per frame
    void Update()
    {
        // State comes from PlayerPrefs each frame, shared with the other player, the goal trigger
        // and opponent scripts.
        detectadaPelotaIA = PlayerPrefs.GetInt("detectadaPelotaIA");
        detectadaPorteria = PlayerPrefs.GetInt("balonPorteria");
        otroJugador = PlayerPrefs.GetInt("jugador");
        pelotaContrario1 = PlayerPrefs.GetInt("pelotaContrario1");
        pelotaContrario2 = PlayerPrefs.GetInt("pelotaContrario2");
        posesionPorteroContrario = PlayerPrefs.GetInt("posesionPorteroIA");
        if (detectadaPelotaIA == 1)
        {
            detectada = false;

        }
        // Opposing possession aborts any pass or shot.
        if (pelotaContrario1 == 1 || pelotaContrario2 == 1 || posesionPorteroContrario == 1)
        {
            pulsaPasar = false;
            tirar = false;


        }
        // The pass ends once the other player reports holding the ball.
        if (otroJugador == 1)
        {
            pulsaPasar = false;
        }
        
        if (detectada == true)//si el jugador detecta la pelota y accede a pelota:
        {
            // These need exactly one object named "jugador" and one named "equipo", otherwise Find
            // may return null or the wrong object.
            jugador1 = GameObject.Find("jugador");//buscamos al jugador que tiene la posesión
            jugador2 = GameObject.Find("equipo");//buscamos a al jugador del equipo sin auga de posesion
            PlayerPrefs.SetInt("jugador1", 1);
            pelota.transform.position = jugador1.transform.position;

        }
        if (detectada != true)
        {
            PlayerPrefs.SetInt("jugador1", 0);
        }


        // jugador2 is unassigned until this player has held the ball; the pass needs it only after that.
        if (jugador2 != null)
        {
            posicion = jugador2.transform.position - pelota.transform.position;//diferencia de poscion entre el jugador en posesión y el que pasa la pelota
        }

        // Closes one fifth of the remaining distance per frame. For example, 5 units becomes 4,
        // then 3.2, so the speed depends on frame rate.
        posicion2 = posicion/velocidad;
        if(pulsaPasar == true)
        {
            
            // Counts how long the pass has been running; it is never reset here.
            tiempo = tiempo + 1 * Time.deltaTime;
            pelota.transform.Translate(posicion2, Space.World);
                

        }
        

        if (tirar == true)//si tiras, quieres tirar a portería, que no se detecte la pelota para no pasar de nuevo la pelota 
        {
            pase.SetBool("tirar", tirar);
            detectada = false;
            // Moves the ball 0.4 units toward negative x per frame until the goal trigger sets
            // "balonPorteria" to 1.
            if (detectadaPorteria == 0)
            {
                pelota.transform.position = new Vector3(pelota.transform.position.x + -0.4f, pelota.transform.position.y, pelota.transform.position.z);

            }
            // After goal contact, the ball's height is fixed at 0.4.
            if (detectadaPorteria == 1)
            {
                pelota.transform.position = new Vector3(pelota.transform.position.x, .4f, pelota.transform.position.z);

            }
        }
    }
    /// <summary>
    /// Ignored without possession; clearing detectada stops the ball being pinned so the pass can
    /// move it.
    /// </summary>
    public void Pasarpelota(GameObject sonido)//si pulsas para pasa al pelota, el jugador pasa la pelota y activa la animacion
    {
        if (detectada == true)
        {
            pulsaPasar = true;
            detectada = false;
            sonido.SetActive(true);

        }
    }
    public void OnTriggerEnter(Collider InfoAcceso)//si el jugadoer accede a la pelota, activa la animación de foco y activa la posesión
    {
        if (InfoAcceso.tag == "pelota")
        {
            aroPosesion.SetActive(true);
            detectada = true;
            gameObject.name = "jugador";
        }

    }
    public void Tirar()//por para la pelota y dispara
    {
        if (detectada == true)
        {
            tirar = true;
            

        }
    }

    public void OnTriggerExit(Collider InfoAcceso)//si no detectad la pelota, no activa la animación de foco
    {
        if (InfoAcceso.tag == "pelota")
        {
            gameObject.name = "equipo";
            detectada = false;
            aroPosesion.SetActive(false);


        }

    }
    public void OnTriggerStay(Collider InfoAcceso)
    {
        if (InfoAcceso.tag == "pelota")
        {

        }
    }




}
