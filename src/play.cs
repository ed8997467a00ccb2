/*
 * Team-selection menu. Start zeroes the saved scores so a match begins at 0-0, and points
 * contadorPulsos at the first team. Each Update shows only the team and caption for contadorPulsos
 * (1 España, 2 Alemania, 3 Dinamarca, 4 Francia) and saves that index as "elegido" for the match
 * scene. It also grows that team's three stat bars toward fixed caps while emptying the previous
 * team's bars. cambiaJugador steps to the next team and Update wraps it after the fourth; Jugar
 * either loads the match or opens the cup canvas, depending on the "eligeLiga" mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class play : MonoBehaviour {

    public GameObject españa;
    public Image imagenEspaña;

    public GameObject Alemania;

    public GameObject Dinamarca;

    public GameObject Francia;

    public GameObject textoEspaña;
    public GameObject textoFrancia;
    public GameObject textoAlemania;
    public GameObject textoDinamarca;

    public float tiempo;
    public int contadorPulsos;

    public Image velocidadEspaña;
    public Image paseEspaña;
    public Image defensaEspaña;

    public Image velocidadAlemania;
    public Image paseAlemania;
    public Image defensaAlemania;

    public Image velocidadDinamarca;
    public Image paseDinamarca;
    public Image defensaDinamarca;

    public Image velocidadFrancia;
    public Image paseFrancia;
    public Image defensaFrancia;

    public int EleccionModo;

    public GameObject canvasCopa;
    public GameObject canvasElegirJugador;
    public GameObject canvasElegirModo;

    // Use this for initialization
    void Start() {
        // "puntuacionPlayer" and "puntcpu" are the scores the ball script reads and adds to during
        // the match.
        PlayerPrefs.SetInt("puntuacionPlayer", 0);
        PlayerPrefs.SetInt("puntcpu", 0);
        PlayerPrefs.SetFloat("tiempoMenu", 1);
        PlayerPrefs.SetInt("cambiodeCamp", 0);
        contadorPulsos = 1;
        

    }

    // Update is called once per frame
    void Update() {
        // Read each frame, so Jugar acts on the latest saved mode.
        EleccionModo = PlayerPrefs.GetInt("eligeLiga");


        // Bars rise by 0.02 per frame and stop at 0.8 speed, 0.5 pass and 0.7 defence: from 0 they
        // fill in about 40, 25 and 35 frames, so the fill time depends on frame rate.
        if (contadorPulsos == 1)
        {
            Francia.SetActive(false);
            textoFrancia.SetActive(false);
            Alemania.SetActive(false);
            textoAlemania.SetActive(false);
            Dinamarca.SetActive(false);
            textoDinamarca.SetActive(false);
            españa.SetActive(true);
            textoEspaña.SetActive(true);
            PlayerPrefs.SetInt("elegido", contadorPulsos);
            // Francia's bars are emptied here because Francia is the team shown just before
            // wrapping back to 1; the next time it is shown they grow again from 0.
            velocidadFrancia.fillAmount = 0;
            paseFrancia.fillAmount = 0;
            defensaFrancia.fillAmount = 0;
            velocidadEspaña.fillAmount = velocidadEspaña.fillAmount + 0.02f;
            if (velocidadEspaña.fillAmount > 0.8f)
            {
                velocidadEspaña.fillAmount = .8f;
            }
            paseEspaña.fillAmount = paseEspaña.fillAmount + .02f;
            if (paseEspaña.fillAmount > 0.5f)
            {
                paseEspaña.fillAmount = .5f;
            }
            defensaEspaña.fillAmount = defensaEspaña.fillAmount + .02f;
            if (defensaEspaña.fillAmount > 0.7f)
            {
                defensaEspaña.fillAmount = .7f;
            }
        }
        if (contadorPulsos == 2)
        {
            PlayerPrefs.SetInt("elegido", contadorPulsos);
            // Each case empties only the team before it in the 1-2-3-4 order, since cambiaJugador
            // only moves forward.
            velocidadEspaña.fillAmount = 0;
            paseEspaña.fillAmount = 0;
            defensaEspaña.fillAmount = 0;
            Alemania.SetActive(true);
            textoAlemania.SetActive(true);
            textoEspaña.SetActive(false);
            españa.SetActive(false);
            Dinamarca.SetActive(false);
            textoDinamarca.SetActive(false);
            Francia.SetActive(false);
            textoFrancia.SetActive(false);
            velocidadAlemania.fillAmount = velocidadAlemania.fillAmount + .02f;
            if(velocidadAlemania.fillAmount > 0.8f)
            {
                velocidadAlemania.fillAmount = .8f;
            }
            paseAlemania.fillAmount = paseAlemania.fillAmount + .02f;
            if (paseAlemania.fillAmount > 0.5f)
            {
                paseAlemania.fillAmount = .5f;
            }
            defensaAlemania.fillAmount = defensaAlemania.fillAmount + .02f;
            if (defensaAlemania.fillAmount > 0.7f)
            {
                defensaAlemania.fillAmount = .7f;
            }
        }
        if (contadorPulsos == 3)
        {
            PlayerPrefs.SetInt("elegido", contadorPulsos);
            velocidadAlemania.fillAmount = 0;
            paseAlemania.fillAmount = 0;
            defensaAlemania.fillAmount = 0;
            Dinamarca.SetActive(true);
            textoDinamarca.SetActive(true);
            velocidadDinamarca.fillAmount = velocidadDinamarca.fillAmount + .02f;
           if(velocidadDinamarca.fillAmount > 0.8f)
            {
                velocidadDinamarca.fillAmount = .8f;
            }
            paseDinamarca.fillAmount = paseDinamarca.fillAmount + .02f;
            if (paseDinamarca.fillAmount > 0.5f)
            {
                paseDinamarca.fillAmount = .5f;
            }
            defensaDinamarca.fillAmount = defensaDinamarca.fillAmount + .02f;
            if (defensaDinamarca.fillAmount > 0.7f)
            {
                defensaDinamarca.fillAmount = .7f;
            }
            Alemania.SetActive(false);
            textoAlemania.SetActive(false);
            españa.SetActive(false);
            textoEspaña.SetActive(false);
            Francia.SetActive(false);
            textoFrancia.SetActive(false);
        }
        if(contadorPulsos == 4)
        {
            PlayerPrefs.SetInt("elegido", contadorPulsos);
            velocidadDinamarca.fillAmount = 0;
            paseDinamarca.fillAmount = 0;
            defensaDinamarca.fillAmount = 0;
            Francia.SetActive(true);
            textoFrancia.SetActive(true);
            velocidadFrancia.fillAmount = velocidadFrancia.fillAmount + .02f;
            if (velocidadFrancia.fillAmount > 0.8f)
            {
                velocidadFrancia.fillAmount = .8f;
            }
            paseFrancia.fillAmount = paseFrancia.fillAmount + .02f;
            if (paseFrancia.fillAmount > 0.5f)
            {
                paseFrancia.fillAmount = .5f;
            }
            defensaFrancia.fillAmount = defensaFrancia.fillAmount + .02f;
            if (defensaFrancia.fillAmount > 0.7f)
            {
                defensaFrancia.fillAmount = .7f;
            }
            españa.SetActive(false);
            textoEspaña.SetActive(false);
            Alemania.SetActive(false);
            textoAlemania.SetActive(false);
            Dinamarca.SetActive(false);
            textoDinamarca.SetActive(false);
        }
        // Wrap example: from 4, cambiaJugador gives 5; no case above matches, so that frame
        // changes nothing and "elegido" stays 4, and España appears on the next frame.
        if(contadorPulsos > 4)
        {
            contadorPulsos = 1;
        }
        
            
    }

    /// <summary>
    /// Mode 0 loads the match scene; mode 1 opens the cup canvas and hides the other two; any other
    /// value does nothing.
    /// </summary>
    public void Jugar ()
    {

        if (EleccionModo == 0)
        {
            SceneManager.LoadScene("balonmano");
        }
        if(EleccionModo == 1)
        {
            canvasCopa.SetActive(true);
            canvasElegirJugador.SetActive(false);
            canvasElegirModo.SetActive(false);
        }
    }
    /// <summary>
    /// Enables whatever Animator the caller passes in, such as from a UI event.
    /// </summary>
    public void activarAnimacion(Animator fondoJugador)
    {
        fondoJugador.enabled = true;
    }
    /// <summary>
    /// Only advances the index; the visible switch and the "elegido" save happen in the next
    /// Update.
    /// </summary>
    public void cambiaJugador()
    {
        contadorPulsos = contadorPulsos + 1;

    }
    /// <summary>
    /// Goes back from the team or cup screen to the mode choice.
    /// </summary>
    public void salir()
    {
        canvasElegirJugador.SetActive(false);
        canvasElegirModo.SetActive(true);
        canvasCopa.SetActive(false);

    }
}
