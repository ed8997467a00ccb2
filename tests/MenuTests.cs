/*
 * Drives the menu scene as a player would: each test loads it through Escena's helpers, calls the
 * menu scripts' public methods as button presses, and runs frames between them. It then checks
 * which canvases are active, what PlayerPrefs hold, how the choice screen's bars fill, which
 * sprites fill the cup bracket, and which scenes were loaded, in order, through cargadas. A loaded
 * scene is built only at the end of a frame, and its Start runs on the frame after that. Because
 * Engine.Reset clears PlayerPrefs, any value a test needs is set inside that test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Escena
{
    [Fact]
    public void Los_modos_muestran_la_eleccion_de_equipo_y_fijan_eligeLiga()
    {
        Cargar("menu");
        menuElegir menu = C<menuElegir>("menuElegir");
        foreach ((string modo, int eligeLiga) in new[] { ("EligeCopa", 1), ("Elige1v1", 0) })
        {
            // Both modes run through one loop by calling the method by name; salir at the end of
            // each pass returns to the main menu, so the second mode starts from the same screen
            // as the first.
            typeof(menuElegir).GetMethod(modo).Invoke(menu, null);
            Frames(1);
            Assert.False(O("canvasMenuPrincipal").activeSelf);
            Assert.True(O("canvasElegirJugador").activeSelf);
            Assert.Equal(eligeLiga, PlayerPrefs.GetInt("eligeLiga"));
            C<play>("canvasElegirJugador").salir();
        }
    }

    [Fact]
    public void Ajustes_se_muestran_y_el_sonido_alterna()
    {
        Cargar("menu");
        menuElegir menu = C<menuElegir>("menuElegir");
        menu.EligeAjustes();
        Assert.False(O("canvasMenuPrincipal").activeSelf);
        Assert.True(O("canvasAjustes").activeSelf);
        // Three presses check that the sound alternates off, on, off rather than only switching
        // off.
        menu.quitarSonido();
        Assert.False(O("sonido").activeSelf);
        menu.quitarSonido();
        Assert.True(O("sonido").activeSelf);
        menu.quitarSonido();
        Assert.False(O("sonido").activeSelf);
    }

    [Fact]
    public void La_eleccion_de_equipo_recorre_los_cuatro_y_llena_sus_barras()
    {
        // Seeded before the menu loads, so the asserts below can show that choosing a mode resets
        // the score, the match minutes and cambiodeCamp.
        PlayerPrefs.SetInt("puntuacionPlayer", 3);
        PlayerPrefs.SetInt("puntcpu", 2);
        PlayerPrefs.SetInt("cambiodeCamp", 1);
        Cargar("menu");
        C<menuElegir>("menuElegir").Elige1v1();
        play eleccion = C<play>("canvasElegirJugador");
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("puntuacionPlayer"));
        Assert.Equal(0, PlayerPrefs.GetInt("puntcpu"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("tiempoMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("cambiodeCamp"));
        // After a single 1/60 s frame the bar has only begun to fill; the loop below checks where
        // it settles after a second.
        Cerca(0.02f, C<Image>("velocidadEspaña").fillAmount);

        // España appears twice so the fifth step checks that cambiaJugador wraps from the fourth
        // team back to the first: i % 4 + 1 gives elegido 1, 2, 3, 4, 1.
        string[] equipos = { "España", "Alemania", "Dinamarca", "Francia", "España" };
        for (int i = 0; i < equipos.Length; i++)
        {
            Esperar(1);
            string modelo = equipos[i] == "España" ? "españa" : equipos[i];
            foreach (string otro in new[] { "españa", "Alemania", "Dinamarca", "Francia" })
                Assert.Equal(otro == modelo, O(otro).activeSelf);
            Assert.Equal(i % 4 + 1, PlayerPrefs.GetInt("elegido"));
            Cerca(0.8f, C<Image>("velocidad" + equipos[i]).fillAmount);
            Cerca(0.5f, C<Image>("pase" + equipos[i]).fillAmount);
            Cerca(0.7f, C<Image>("defensa" + equipos[i]).fillAmount);
            // Switching away from a team leaves its defence bar at 0, not at its last fill.
            if (i > 0) Assert.Equal(0, C<Image>("defensa" + equipos[i - 1]).fillAmount);
            eleccion.cambiaJugador();
        }

        Animator fondo = C<Animator>("fondoJugadores");
        // Escenas.Menu builds this Animator disabled, so the assert shows that the call switches
        // it on.
        eleccion.activarAnimacion(fondo);
        Assert.True(fondo.enabled);
    }

    [Fact]
    public void Jugar_carga_el_partido_o_abre_la_copa_y_salir_vuelve()
    {
        Cargar("menu");
        C<menuElegir>("menuElegir").Elige1v1();
        Frames(2);
        C<play>("canvasElegirJugador").Jugar();
        // LoadScene takes effect at the end of a frame, so the load appears in cargadas only after
        // this frame.
        Frames(1);
        Assert.Equal(new[] { "menu", "balonmano" }, cargadas);

        // In cup mode Jugar loads no scene: it swaps the choice screen for the bracket, and salir
        // returns to the main menu with both screens hidden.
        Cargar("menu");
        C<menuElegir>("menuElegir").EligeCopa();
        Frames(2);
        play eleccion = C<play>("canvasElegirJugador");
        eleccion.Jugar();
        Assert.True(O("canvasCopa").activeSelf);
        Assert.False(O("canvasElegirJugador").activeSelf);
        Assert.False(O("canvasMenuPrincipal").activeSelf);
        eleccion.salir();
        Assert.True(O("canvasMenuPrincipal").activeSelf);
        Assert.False(O("canvasCopa").activeSelf);
        Assert.False(O("canvasElegirJugador").activeSelf);
    }

    [Fact]
    public void El_cuadro_pone_cada_equipo_una_vez_y_carga_el_partido_a_los_4_s()
    {
        string[] elegibles = { "españa", "Alemania", "Dinamarca", "Francia" };
        for (int elegido = 1; elegido <= 4; elegido++)
        {
            Cargar("menu");
            C<menuElegir>("menuElegir").EligeCopa();
            play eleccion = C<play>("canvasElegirJugador");
            // Selects team number elegido by calling cambiaJugador elegido - 1 times, one frame
            // apart; for elegido 3 that is two calls, which should select Dinamarca.
            for (int i = 1; i < elegido; i++)
            {
                Frames(1);
                eleccion.cambiaJugador();
            }
            Frames(2);
            eleccion.Jugar();
            Frames(1);
            string[] cuadro = new string[8];
            for (int i = 0; i < 8; i++) cuadro[i] = C<Image>("imagen" + (i + 1)).sprite.name;
            Assert.Equal(elegibles[elegido - 1], cuadro[0]);
            // The four playable teams fill slots 1 to 4 in an order the test does not fix, so the
            // slots are compared after sorting; only the first slot is pinned to the chosen team.
            Assert.Equal(elegibles.OrderBy(e => e), cuadro[..4].OrderBy(e => e));
            Assert.Equal(new[] { "Croacia", "Brasil", "Japon", "catar" }, cuadro[4..]);
            Assert.False(C<Image>("imagenGanador1").enabled);
        }
        // Only the last loop's bracket is timed: after 3.9 s the last load is still the menu, and
        // 0.2 s later, 4.1 s in all, the match has loaded, so the load falls near 4 s.
        Esperar(3.9f);
        Assert.Equal("menu", cargadas[^1]);
        Esperar(0.2f);
        Assert.Equal("balonmano", cargadas[^1]);
    }

    [Fact]
    public void Tras_cada_victoria_de_copa_el_menu_abre_en_el_cuadro_y_luego_la_final()
    {
        // These are the values finPartido leaves after a won cup match, a continuing cup and a
        // one-minute match, so the menu should open straight on the bracket.
        PlayerPrefs.SetInt("elegido", 1);
        PlayerPrefs.SetInt("sigueLiga", 1);
        PlayerPrefs.SetFloat("tiempoMenu", 1);
        Cargar("menu");
        Frames(1);
        Assert.False(O("canvasMenuPrincipal").activeSelf);
        Assert.True(O("canvasCopa").activeSelf);
        string[] ganadores = { "españa", "Francia", "Japon", "Brasil" };
        for (int i = 0; i < 4; i++)
        {
            Image ganador = C<Image>("imagenGanador" + (i + 1));
            Assert.True(ganador.enabled);
            Assert.Equal(ganadores[i], ganador.sprite.name);
        }
        Assert.False(O("panelFinal").activeSelf);
        Esperar(4.1f);
        Assert.Equal("balonmano", cargadas[^1]);
        Assert.Equal(1, PlayerPrefs.GetInt("eligeLiga"));

        // finPartido takes deltaTime / 60 off the one minute each frame, so 60 s of frames bring
        // it to 0 and reload the menu; the one-goal lead is set before that happens.
        PlayerPrefs.SetInt("puntuacionPlayer", 1);
        Esperar(60);
        Assert.Equal("menu", cargadas[^1]);
        Assert.True(O("panelFinal").activeSelf);
        Assert.False(O("panelLiga").activeSelf);
        Assert.True(O("canvasCopa").activeSelf);
        Assert.Equal("españa", C<Image>("ultimoPartidoPlayer").sprite.name);
        Assert.Equal("Japon", C<Image>("ultimoPartidoCPU").sprite.name);
        Esperar(4.1f);
        Assert.Equal("balonmano", cargadas[^1]);
        Assert.Equal(0, PlayerPrefs.GetInt("eligeLiga"));
    }

    [Fact]
    public void La_plataforma_sube_y_baja_entre_0_5_y_3()
    {
        Cargar("menu");
        Transform plataforma = O("plataforma").transform;
        // At speed 1 it rises a unit a second, whatever the frame rate.
        for (int i = 0; i < 30; i++) Engine.Frame(1 / 30f);
        // Thirty frames of 1/30 s make one second, so starting from y = 0.5 the platform should be
        // near 1.5.
        Cerca(1.5f, plataforma.position.y);
        float minimo = 10, maximo = 0;
        // Turning at 0.5 and 3 at one unit a second, from 1.5 it reaches 3 after 1.5 s and 0.5
        // after 4 s, so 8 s cover both ends; the ranges allow a small overshoot of up to 0.05.
        for (int i = 0; i < 8 * 60; i++)
        {
            Frames(1);
            minimo = System.Math.Min(minimo, plataforma.position.y);
            maximo = System.Math.Max(maximo, plataforma.position.y);
        }
        Assert.InRange(maximo, 3, 3.05f);
        Assert.InRange(minimo, 0.45f, 0.5f);
    }

    [Fact]
    public void activarElTiempo_pone_cerrar_un_solo_frame()
    {
        Cargar("menu");
        Animator fondo = C<Animator>("fondoJugadores");
        // One frame first lets Start run on the freshly loaded scene; the bool is then true on the
        // frame after the call and false again on the frame after that.
        Frames(1);
        C<activarTiempo>("fondoJugadores").activarElTiempo();
        Frames(1);
        Assert.True(fondo.GetBool("cerrar"));
        Frames(1);
        Assert.False(fondo.GetBool("cerrar"));
    }
}
