/*
 * Switches the main menu between canvases and keeps the chosen mode in eligeLiga, which Update
 * writes to the "eligeLiga" key every frame; with "sigueLiga" at 1, start goes straight to the
 * league canvas.
 */
using UnityEngine;

public class menuElegir : MonoBehaviour
{
      public GameObject  canvasMenuPrincipal;
      public GameObject  canvasElegirJugador;
      public GameObject canvasLiga;
     public GameObject canvasAjustes;
     public int eligeLiga;
    public int sigueLiga;
    public GameObject sonido;
    public int ContadorPulsos;
    // Start is called before the first frame update
    void Start()
    {
        sigueLiga = PlayerPrefs.GetInt("sigueLiga");
        if(sigueLiga == 1)
        {
            canvasMenuPrincipal.SetActive(false);
            canvasElegirJugador.SetActive(false);
            canvasLiga.SetActive(true);

        }

    }
    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("eligeLiga", eligeLiga);
    }
    public void Elige1v1()
    {
        canvasMenuPrincipal.SetActive(false);
        // Elige1v1 stores 0 and EligeCopa stores 1; the key picks up the value on the next Update.
        eligeLiga = 0;
        canvasElegirJugador.SetActive(true);

    }
    public void EligeCopa()
    {
        canvasMenuPrincipal.SetActive(false);
        eligeLiga = 1;
        canvasElegirJugador.SetActive(true);
    }
    public void EligeAjustes()
    {
        canvasMenuPrincipal.SetActive(false);
        canvasAjustes.SetActive(true);
    }
    public void quitarSonido()
    {
        ContadorPulsos = ContadorPulsos + 1;
        // Odd presses turn the sound object off, and even presses turn it back on and reset the
        // count, so each press toggles it.
        if(ContadorPulsos == 1)
        {
            sonido.SetActive(false);
        }
        if(ContadorPulsos == 2)
        {
            sonido.SetActive(true);
            ContadorPulsos = 0;
        }
    }
}
