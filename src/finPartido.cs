using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the match when its minutes run out and goes back to the menu, telling it whether the cup
/// goes on.
/// </summary>
public class finPartido : MonoBehaviour
{
    public float tiempoMenu;
    public int eligeLiga;
    public int equipoVictoria;
    public int sigueLiga;

    // Update is called once per frame
    void Update()
    {
        // "tiempoMenu" holds the minutes left. It counts down in PlayerPrefs, so it survives the
        // reload after each goal.
        tiempoMenu = PlayerPrefs.GetFloat("tiempoMenu") - Time.deltaTime / 60;
        PlayerPrefs.SetFloat("tiempoMenu", tiempoMenu);
        if (tiempoMenu <= 0)
        {
            eligeLiga = PlayerPrefs.GetInt("eligeLiga");
            equipoVictoria = PlayerPrefs.GetInt("equipoVictoria");
            // Only a won cup match goes on to the next round; otherwise the next cup starts at its
            // first round.
            if (eligeLiga == 1 && equipoVictoria == 1)
            {
                sigueLiga = 1;
            }
            else
            {
                sigueLiga = 0;
                PlayerPrefs.SetInt("partidos", 0);
            }
            PlayerPrefs.SetInt("sigueLiga", sigueLiga);
            // The next match, started from the bracket, begins at 0-0 and lasts a minute.
            PlayerPrefs.SetFloat("tiempoMenu", 1);
            PlayerPrefs.SetInt("puntuacionPlayer", 0);
            PlayerPrefs.SetInt("puntcpu", 0);
            SceneManager.LoadScene("menu");
        }
    }
}
