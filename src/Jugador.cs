using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Controls one of the two human-side players. Possession state is shared with the teammate only
/// through PlayerPrefs keys: this class writes "jugador" and reads "jugador1".
/// </summary>
public class Jugador : MonoBehaviour
{
    public GameObject jugador2;
    public GameObject jugador1;
    public GameObject pelota;
    public Animator pase;

    public bool animacion;
    public bool pulsaPasar;

    public bool pelotarecibida;
    public bool detectada;
    public Vector3 posicion;
    public Vector3 posicion2;

    public float tiempo;
    public float leerHorizontal;

    public bool tirar;
    public GameObject porteria;
    public ConstantForce tirarPelota;
    public Vector3 fuerzaDisparo;
    public int detectadaPorteria;

    public int cargaEquipoPelota;
    public GameObject aroPosesion;
    public int pelotaContrario1;
    public int posesionPorteroContrario;
    public int detectadaPelotaIA;
    public GameObject botonPase;
    public GameObject botonTiro;
    public GameObject botonDefensa;
    public int pelotaContrario2;
    public int equipoElegido;
    public int otroJugador;
    public float velocidad;
    public Rigidbody RiggiPelota;
    // Start is called before the first frame update
    void Start()
    {
        velocidad = 5;
        // The object's name is its possession marker: GameObject.Find("jugador") and
        // Find("equipo") rely on exactly one player holding each name.
        gameObject.name = "equipo"; 
      equipoElegido = PlayerPrefs.GetInt("elegido");
    }

    // Update is called once per frame
    void Update()
    {
        // Every flag is re-read each frame from PlayerPrefs, so other scripts' writes take effect
        // with up to a frame of delay.
        detectadaPelotaIA = PlayerPrefs.GetInt("detectadaPelotaIA");
        detectadaPorteria = PlayerPrefs.GetInt("balonPorteria");
        otroJugador = PlayerPrefs.GetInt("jugador1");
        pelotaContrario1 = PlayerPrefs.GetInt("pelotaContrario1");
        pelotaContrario2 = PlayerPrefs.GetInt("pelotaContrario2");
        posesionPorteroContrario = PlayerPrefs.GetInt("posesionPorteroIA");
        // Without the ball on either player the defend button is shown. Once this player or the
        // teammate has it, pass and shoot replace it.
        if(otroJugador == 0 && detectada != true)
        {
            botonPase.SetActive(false);
            botonTiro.SetActive(false);
            botonDefensa.SetActive(true);
        }
        if (detectada == true || otroJugador == 1)
        {
            botonDefensa.SetActive(false);
            botonPase.SetActive(true);
            botonTiro.SetActive(true);
        }
        // An opponent picking up the ball removes possession here.
        if(detectadaPelotaIA == 1)
        {
            detectada = false;

        }
        // Any opposing possession cancels a pass or shot in progress.
        if (pelotaContrario1 == 1 || pelotaContrario2 == 1 || posesionPorteroContrario == 1)
        {
            pulsaPasar = false;
            tirar = false;
           

        }
        // Once the teammate holds the ball, the pass is finished and the ball stops being pushed.
        if (otroJugador == 1)
        {
            pulsaPasar = false;
        }
        if (detectada == true)//si el jugador detecta la pelota y accede a pelota:
        {
            // Find returns null if no object has that name, so this needs the teammate still named
            // "equipo" while this player is "jugador".
            jugador1 = GameObject.Find("jugador");//buscamos al jugador que tiene la posesión
            jugador2 = GameObject.Find("equipo");//buscamos a al jugador del equipo sin auga de posesion
            PlayerPrefs.SetInt("jugador", 1);
            // While held, the ball is pinned to the holder every frame.
            pelota.transform.position = jugador1.transform.position;
        }
        if(detectada != true)
        {
            PlayerPrefs.SetInt("jugador", 0);
        }
        // jugador2 is only set once this player has had the ball; the pass needs it only after that.
        if (jugador2 != null)
        {
            posicion = jugador2.transform.position - pelota.transform.position; //diferencia de poscion entre el jugador en posesión y el que pasa la pelota
        }

        // Each frame the ball moves a fifth of the remaining gap (velocidad 5). For example, a
        // 10-unit gap becomes 8, then 6.4, shrinking geometrically rather than arriving at a fixed
        // speed.
        posicion2 = posicion / velocidad;
        if(pulsaPasar == true)
        {
            // In world space: the ball may have turned while rolling.
            pelota.transform.Translate(posicion2, Space.World);
              
        }
        

        if (tirar == true) //si tiras, quieres tirar a portería, que no se detecte la pelota para no pasar de nuevo la pelota 
        {
            // Dropping possession stops the ball being pinned back to the player while it travels.
            detectada = false;
            pase.SetBool("tirar", tirar);

            // With no goal contact yet ("balonPorteria" 0), the ball slides 0.4 units toward
            // negative x each frame.
            if(detectadaPorteria == 0)
            {
                pelota.transform.position = new Vector3(pelota.transform.position.x + -0.4f, pelota.transform.position.y, pelota.transform.position.z);
                    

            }
            // Once the goal trigger has fired, the ball is held at height 0.4.
            if (detectadaPorteria == 1)
            {
                pelota.transform.position = new Vector3(pelota.transform.position.x, .4f, pelota.transform.position.z);

            }
        }




    }
    /// <summary>
    /// Only acts while holding the ball; the sound object passed in is switched on, never off,
    /// here.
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
        if(InfoAcceso.tag == "pelota")
        {
            aroPosesion.SetActive(true);
            detectada = true;
            // Renaming claims the "jugador" name used by both players' Find calls.
            gameObject.name = "jugador";
        }
   }
   /// <summary>
   /// Sets a flag that stays true until an opponent gains possession.
   /// </summary>
   public void Tirar()//por para la pelota y dispara
    {
        if(detectada == true)
        {
            tirar = true;

        }
    }
    public void OnTriggerExit(Collider InfoAcceso)//si no detectad la pelota, no activa la animación de foco
    {
        if (InfoAcceso.tag == "pelota")
        {
            aroPosesion.SetActive(false);
            gameObject.name = "equipo";
            detectada = false;
        }

    }
    public void OnTriggerStay(Collider InfoAcceso)
    {
        if (InfoAcceso.tag == "pelota")
        {

        }
    }



}
