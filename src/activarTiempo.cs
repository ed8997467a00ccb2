using UnityEngine;

public class activarTiempo : MonoBehaviour
{
    public Animator FondoJugadores;
    public float tiempo;
    public bool cerrar;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The Animator's "cerrar" bool is true for exactly one frame after activarElTiempo, then
        // is reset below.
        FondoJugadores.SetBool("cerrar", cerrar);
        if(cerrar == true)
        {
            cerrar = false;
        }
    }

    /// <summary>
    /// Usable as a UI button handler to trigger the close once.
    /// </summary>
    public void activarElTiempo()
    {
        cerrar = true;
    }
}
