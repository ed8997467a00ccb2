/*
 * Drives one field player from shared PlayerPrefs flags, reading "jugador" as its own possession
 * flag and "jugador1" as the teammate's. While the teammate has the ball, a NavMeshAgent runs this
 * player to posAtaqueDer. While this player has the ball or holds the defender role, the
 * CnControls joystick turns the character and feeds the animator. The defender role is cycled by
 * EligeJugadorDefensa presses counted in contadorJugadorDefensa, and the position is snapped back
 * to fixed x and z values every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoverPersonaje : MonoBehaviour
{
    public float speed;
    public int posesion;
    public float correr;
    public int JugadorCorriendo;
    public Animator jugador;
    public float vertical;
    public float horizontal;
    public float girar;
    public Vector3 giroDer;
    public Quaternion player;
    public float rotationSpeed = 50;
    public Vector3 direccion;
    public int pelotaAdversario;
    public bool JugadorDefen;
    public bool balonLibre;
    public int cargaEquipoPelota;
    public int otroJugador;
    public Vector3 LimiteMaxPersonaje;
    public Vector3 LimiteMinPersonaje;
    public NavMeshAgent jugadorIA;
    public GameObject posAtaqueDer;
    public bool correIA;
    public int equipoElegido;
    public GameObject aroPosesion;
    public GameObject camara1;
    public GameObject camara2;
    public int contadorJugadorDefensa;

    // Start is called before the first frame update
    void Start()
    {
        speed = 10;
        rotationSpeed = 200;
        equipoElegido = PlayerPrefs.GetInt("elegido");
    }
    // Update is called once per frame
    void Update()
    {


        // If x goes past LimiteMinPersonaje.x, the character is put at x = 6.73, and below
        // LimiteMaxPersonaje.x at x = -7.73; z does the same with 7.83 and -8.12, and y is left
        // untouched.
        if (transform.position.x > LimiteMinPersonaje.x)
        {
            transform.position = new Vector3(6.73f, transform.position.y, transform.position.z);
        }
        if(transform.position.x < LimiteMaxPersonaje.x)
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
        // These send the vertical and horizontal values from the previous frame, since the axes
        // are read further down.
        jugador.SetFloat("correr", vertical);
        jugador.SetFloat("girar", horizontal);
        jugador.SetBool("correrIA", correIA);
        cargaEquipoPelota = PlayerPrefs.GetInt("equipoPelota");

        posesion = PlayerPrefs.GetInt("jugador");
        pelotaAdversario = PlayerPrefs.GetInt("jugadorCercano");
        otroJugador = PlayerPrefs.GetInt("jugador1");
        // With the teammate holding the ball and this player not, the agent takes over at speed 1
        // and correIA turns on the running animation.
        if (otroJugador == 1 && posesion == 0)
        {


            jugadorIA.enabled = true;
            jugadorIA.SetDestination(posAtaqueDer.transform.position);
            jugadorIA.speed = 1;
            correIA = true;

        }
        if (otroJugador == 0)
        {
            jugadorIA.enabled = false;
            correIA = false;

        }
        player = transform.rotation;
        



        



        // balonLibre is only ever set to true here.
        if (cargaEquipoPelota == 0 && posesion == 0)
        {
            balonLibre = true;

        }
       
       

        if (posesion == 1 || JugadorDefen == true)
        {
            // Under camara1 both axes are negated, so the same stick push points the opposite
            // world way from camara2; if both cameras are active, camara2's values are the ones
            // kept.
            if (camara1.activeSelf == true)
            {
                vertical = -CnControls.CnInputManager.GetAxis("Vertical");
                horizontal = -CnControls.CnInputManager.GetAxis("Horizontal");
                Vector3 dir = new Vector3(horizontal, 0, vertical);
                // The 0.5 threshold keeps small stick offsets from snapping the facing; for
                // example, (0.3, 0, 0.3) has a magnitude of about 0.42 and leaves the rotation as
                // it is.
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


            // direccion keeps the right axis from the last frame with stick input and holds it
            // after the stick is released.
            if (horizontal != 0 || vertical != 0)
            {
                direccion = transform.right;
            }
        }
        else
        {

            // Zeroing the axes when this player neither has the ball nor defends stops the run and
            // turn animations on the next frame.
            vertical = 0;
            horizontal = 0;



        }
        if (correr > 0)
        {
            JugadorCorriendo = 1;

        }
        else
        {
            JugadorCorriendo = 0;

        }

        // Presses step the counter: 1 makes this player the defender with the ring shown, 2
        // removes the role, and 3 clears it and wraps to 0. With the same presses and neither
        // possession flag set, MoverPersonaje1 takes the role at 0 and 2.
        if (contadorJugadorDefensa == 1)
        {
            aroPosesion.SetActive(true);
            JugadorDefen = true;
        }
        if (contadorJugadorDefensa == 2)
        {
            JugadorDefen = false;
            aroPosesion.SetActive(false);
        }
        if (contadorJugadorDefensa == 3)
        {
            JugadorDefen = false;
            contadorJugadorDefensa = 0;
            aroPosesion.SetActive(false);
        }
        // The teammate having the ball overrides the counter and drops the defender role.
        if (otroJugador == 1)
        {
            JugadorDefen = false;
            aroPosesion.SetActive(false);
        }
    }
    public void EligeJugadorDefensa()
    {
        contadorJugadorDefensa = contadorJugadorDefensa + 1;
    }

}
