/*
 * Drives the second field player the way MoverPersonaje drives the first, with the keys swapped:
 * it reads "jugador1" as its own possession flag and "jugador" as the teammate's, and the agent
 * runs to posAtaqueIzq. The joystick, the camera-dependent axis signs and the snap-back
 * coordinates work the same way. Its defender rule is the reverse: it defends at counter values 0
 * and 2 while the teammate lacks the ball, so with matching presses the two characters trade the
 * role.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoverPersonaje1 : MonoBehaviour
{
    public float speed = 5f;
    public int posesion;
    public float correr;
    public Animator jugador1;
    public float vertical;
    public float horizontal;
    public float rotationSpeed = 100;
    public Quaternion player;
    public int pelotaAdversario;
    public bool JugadorDefensa;
    public int otroJugador;
    public NavMeshAgent jugadorIA;
    public GameObject posAtaqueIzq;
    public bool correIA;
    public int equipoElegido;
    public Vector3 direccion;
    public GameObject botonCambiaJugador;
    public GameObject botonPase;
    public GameObject botonTiro;
    public int contadorJugadorDefensa;
    public GameObject aroPosesion;
    public GameObject camara1;
    public GameObject camara2;
    public Vector3 LimiteMaxPersonaje;
    public Vector3 LimiteMinPersonaje;
    // Start is called before the first frame update
    void Start()
    {
        speed = 0.1f;
        equipoElegido = PlayerPrefs.GetInt("elegido");
    }

    // Update is called once per frame
    void Update()
    {

        // Same snap-back coordinates as MoverPersonaje; the limit fields that trigger them are
        // whatever is set on this component.
        if (transform.position.x > LimiteMinPersonaje.x)
        {
            transform.position = new Vector3(6.73f, transform.position.y, transform.position.z);
        }
        if (transform.position.x < LimiteMaxPersonaje.x)
        {
            transform.position = new Vector3(-7.73f, transform.position.y, transform.position.z);
        }
        if (transform.position.z > LimiteMinPersonaje.z)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, 7.83f);
        }
        if (transform.position.z < LimiteMaxPersonaje.z)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -8.12f);
        }
        // These send the previous frame's axes, since the joystick is read further down.
        jugador1.SetFloat("correr", vertical);
        jugador1.SetFloat("girar", horizontal);
        jugador1.SetBool("correrIA", correIA);


        posesion = PlayerPrefs.GetInt("jugador1");

        otroJugador = PlayerPrefs.GetInt("jugador");
        player = transform.rotation;
       
       
        pelotaAdversario = PlayerPrefs.GetInt("jugadorCercano");
        // With the teammate holding the ball and this player not, the agent walks at speed 1 to
        // posAtaqueIzq.
        if (otroJugador == 1 && posesion == 0)
        {


            jugadorIA.enabled = true;
            jugadorIA.SetDestination(posAtaqueIzq.transform.position);
            jugadorIA.speed = 1;
            correIA = true;

        }
        if (otroJugador == 0)
        {
            jugadorIA.enabled = false;
            correIA = false;

        }
      
        if (posesion == 1 || JugadorDefensa == true)
        {


            // Negating both axes under camara1 flips the world direction of a stick push compared
            // with camara2.
            if (camara1.activeSelf == true)
            {
                vertical = -CnControls.CnInputManager.GetAxis("Vertical");
                horizontal = -CnControls.CnInputManager.GetAxis("Horizontal");
                Vector3 dir = new Vector3(horizontal, 0, vertical);
                // For example, a raw vertical of 0.6 under camara1 becomes -0.6, with magnitude
                // 0.6, so the character turns to face -z; anything at 0.5 or below keeps the
                // facing.
                if (dir.magnitude > 0.5f)
                {
                    Quaternion toRotation = Quaternion.LookRotation(dir, Vector3.up);
                    transform.rotation = toRotation;



                }

            }
            if (camara2.activeSelf == true)
            {
                vertical = CnControls.CnInputManager.GetAxis("Vertical");
                horizontal = CnControls.CnInputManager.GetAxis("Horizontal");
                Vector3 dir = new Vector3(horizontal, 0, vertical);
                if (dir.magnitude > 0.5f)
                {
                    Quaternion toRotation = Quaternion.LookRotation(dir, Vector3.up);
                    transform.rotation = toRotation;



                }

            }
            if (horizontal != 0 || vertical != 0)
            {
                direccion = transform.right;
            }
        }
        else
        {
            // Zeroing the axes when this player neither has the ball nor defends stops the run and
            // turn animations next frame.
            horizontal = 0;
            vertical = 0;


        }
        // At counter 0, including before any press, and at 2, this player defends unless the
        // teammate holds the ball.
        if ((contadorJugadorDefensa == 2 || contadorJugadorDefensa == 0))
        {
            if (otroJugador == 0)
            {
                JugadorDefensa = true;
                aroPosesion.SetActive(true);
            }
            

            
        }
        // At 3 the counter wraps to 0 with the ring left on, and JugadorDefensa turns true again
        // next frame through the check above if the teammate's flag is still 0.
        if(contadorJugadorDefensa == 3)
        {
            JugadorDefensa = false;
            contadorJugadorDefensa = 0;
            aroPosesion.SetActive(true);

        }
        // Checked last, so counter 1 or the teammate holding the ball overrides both earlier
        // branches in the same frame.
        if (contadorJugadorDefensa == 1 || otroJugador == 1)
        {
            aroPosesion.SetActive(false);
            JugadorDefensa = false;

        }


    }
    public void EligeJugadorDefensa()
    {
        contadorJugadorDefensa = contadorJugadorDefensa + 1;
    }

}
