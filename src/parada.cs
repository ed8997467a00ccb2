using UnityEngine;

/// <summary>
/// Goal trigger. It publishes "balonPorteria" for the player scripts, which then hold the ball at a
/// fixed height.
/// </summary>
public class parada : MonoBehaviour
{
    public GameObject pelota;
    public GameObject brazo;
    public int detectada;
    // Start is called before the first frame update
    void Start()
    {
        detectada = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Written every frame. Nothing here sets detectada back to 0, so the flag stays 1 until
        // this object restarts.
        PlayerPrefs.SetInt("balonPorteria", detectada);
    }
    public void OnTriggerEnter(Collider InfoAcceso)//si el jugador accede a la pelota, activa la animación de foco y activa la posesión
    {
        if (InfoAcceso.tag == "pelota")
        {
            detectada = 1;
        }


    }
}
