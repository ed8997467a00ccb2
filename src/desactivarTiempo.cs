using UnityEngine;

public class desactivarTiempo : MonoBehaviour
{
    public float Tiempo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts seconds since the object was activated; the count restarts at zero on each
        // deactivation.
        Tiempo = Tiempo + 1 * Time.deltaTime;

        // After about two seconds the object hides itself, so re-activating it shows it for
        // another two seconds.
        if(Tiempo > 2)
        {
            gameObject.SetActive(false);
            Tiempo = 0;
        }    
    }
}
