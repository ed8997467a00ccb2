/*
 * Copies the kit of the team stored under "elegido" (1 españa, 2 alemania, 3 dinamarca, 4 francia)
 * into the jugador material once at start; any other value leaves it unchanged.
 */
using UnityEngine;

public class materialEquipo : MonoBehaviour
{
    public Material jugador;
    public Material españa;
    public Material alemania;
    public Material francia;
    public Material dinamarca;
    public int equipoElegido;

    // Start is called before the first frame update
    void Start()
    {
        equipoElegido = PlayerPrefs.GetInt("elegido");
        if (equipoElegido == 1)
        {
            // CopyPropertiesFromMaterial changes the material object itself, so every renderer
            // sharing jugador shows the new kit.
            jugador.CopyPropertiesFromMaterial(españa);
        }
        if (equipoElegido == 2)
        {
            jugador.CopyPropertiesFromMaterial(alemania);
        }
        if (equipoElegido == 3)
        {
            jugador.CopyPropertiesFromMaterial(dinamarca);
        }
        if (equipoElegido == 4)
        {
            jugador.CopyPropertiesFromMaterial(francia);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
