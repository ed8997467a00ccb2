/*
 * Drives the handball match scene through Unity frames and checks how it behaves, from the
 * outside, in PlayerPrefs, GameObject state, Animator parameters and loaded scene names. Each test
 * starts the match through Partido or Cargar, steps time with Frames, Esperar or Hasta, and
 * asserts on what the scene wrote back. PlayerPrefs carries the state across reloads: who kicks
 * off, scores, the time limit and cup progress. The tests reuse objects by name and rely on
 * renames the scene makes, such as Jugador becoming "jugador" while it holds the ball.
 */
using System;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartidoTests : Escena
{
    /// <summary>Loads the match as the team choice leaves it: a minute to play.</summary>
    static void Partido()
    {
        // Tests that need another limit, such as the end-of-time test's 0.05 for about 3 s, set
        // tiempoMenu and call Cargar themselves, since this would overwrite the value.
        PlayerPrefs.SetFloat("tiempoMenu", 1);
        Cargar("balonmano");
    }

    static Vector3 Posicion(string nombre) => O(nombre).transform.position;

    /// <summary>Runs frames until the condition holds, for 5 s at most.</summary>
    static void Hasta(Func<bool> condicion)
    {
        // The loop stops on the first frame the condition holds. The final assert evaluates it
        // again, so a condition that never holds fails the test instead of just ending the wait.
        for (int i = 0; i < 300 && !condicion(); i++) Frames(1);
        Assert.True(condicion());
    }

    [Fact]
    public void El_saque_muestra_el_equipo_elegido_y_pone_la_pelota_en_el_portero()
    {
        // elegido 2 is expected to show only the alemania kit, and equipoSaca 1 to give the ball
        // to the player's keeper rather than the rival's.
        PlayerPrefs.SetInt("elegido", 2);
        PlayerPrefs.SetInt("equipoSaca", 1);
        Partido();
        Frames(2);
        foreach (string equipo in new[] { "españa", "alemania", "dinamarca", "francia" })
            Assert.Equal(equipo == "alemania", O(equipo).activeSelf);
        materialEquipo kit = C<materialEquipo>("materialEquipo");
        Assert.Equal(kit.alemania.color, kit.jugador.color);
        Assert.True(C<portero>("portero").posesion);
        Assert.Equal(Posicion("brazoportero"), Posicion("pelota"));

        // A second load in the same test checks the other side: with equipoSaca 2 the rival keeper
        // holds the ball at his arm.
        PlayerPrefs.SetInt("equipoSaca", 2);
        Partido();
        Frames(2);
        Assert.True(C<portero>("porterocontrario").posesion);
        Assert.Equal(Posicion("brazoporterocontrario"), Posicion("pelota"));
    }

    [Fact]
    public void Cada_gol_cuenta_en_el_marcador_saca_quien_lo_recibe_y_la_escena_se_recarga()
    {
        Partido();
        Frames(1);
        // The shot takes the ball off the keeper so the ball can then be placed by hand.
        C<Jugador>("Jugador").Tirar();
        Frames(1);
        // The ball coming back into the goal before the reload doesn't count the goal again.
        void Gol(float x)
        {
            foreach (float donde in new[] { x, x * 0.8f, x })
            {
                O("pelota").transform.position = new Vector3(donde, 0, 3);
                Frames(2);
            }
        }
        // With x = -18.4 the ball goes to the goal, out to -14.72, then back. The player's score
        // must be 1, not 2, and the conceding side, 2, kicks off.
        Gol(-18.4f);
        Assert.Equal(1, PlayerPrefs.GetInt("puntuacionPlayer"));
        Assert.Equal(2, PlayerPrefs.GetInt("equipoSaca"));
        Assert.Equal("1", C<Text>("marcadorPlayer").text);
        Assert.Equal("0", C<Text>("marcadorContrario").text);
        // The scene must reload 3 s after the goal: at 2.8 s only the first load is listed, at 3.0
        // s a second.
        Esperar(2.8f);
        Assert.Single(cargadas);
        Esperar(0.2f);
        Assert.Equal(2, cargadas.Count);

        // The rival keeper is switched off before the ball is placed in his goal, so a save can't
        // take the place of the goal.
        O("porterocontrario").SetActive(false);
        Frames(1);
        Gol(17.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("puntcpu"));
        Assert.Equal(1, PlayerPrefs.GetInt("equipoSaca"));
        Esperar(3);
        Assert.Equal(3, cargadas.Count);
        Frames(1);
        // The scoreboard reads 1–1 a frame after the reload, so both scores outlive the scene
        // through PlayerPrefs.
        Assert.Equal("1", C<Text>("marcadorPlayer").text);
        Assert.Equal("1", C<Text>("marcadorContrario").text);
    }

    [Fact]
    public void La_pelota_fuera_mas_de_3_s_recarga_con_saque_del_otro_lado()
    {
        // Each pair is an out-of-bounds x and the side expected to kick off: past +19 side 1, past
        // -19.5 side 2. equipoSaca is zeroed first so only the scene can set it.
        foreach ((float x, int saca) in new[] { (19f, 1), (-19.5f, 2) })
        {
            PlayerPrefs.SetInt("equipoSaca", 0);
            Partido();
            // Both field players are switched off so neither picks the ball up while it is out.
            O("Jugador").SetActive(false);
            O("Jugador1").SetActive(false);
            O("pelota").transform.position = new Vector3(x, 0, -10);
            int cargas = cargadas.Count;
            Frames(1);
            // One frame later the ball's z must already be held at -8.12, not the -10 it was
            // placed at.
            Assert.Equal(-8.12f, Posicion("pelota").z);
            Esperar(2.9f);
            Assert.Equal(cargas, cargadas.Count);
            Esperar(0.2f);
            Assert.Equal(cargas + 1, cargadas.Count);
            Assert.Equal(saca, PlayerPrefs.GetInt("equipoSaca"));
        }
    }

    [Fact]
    public void Al_acabar_el_tiempo_solo_una_victoria_de_copa_sigue_la_copa()
    {
        // Each row is (eligeLiga, player goals, rival goals, expected sigueLiga). Only a cup match
        // that the player wins keeps the cup going.
        foreach ((int eligeLiga, int goles, int golesCpu, int sigue) in new[] { (1, 2, 1, 1), (1, 1, 2, 0), (0, 2, 1, 0) })
        {
            PlayerPrefs.SetInt("eligeLiga", eligeLiga);
            PlayerPrefs.SetInt("puntuacionPlayer", goles);
            PlayerPrefs.SetInt("puntcpu", golesCpu);
            PlayerPrefs.SetInt("partidos", 2);
            PlayerPrefs.SetFloat("tiempoMenu", 0.05f);
            Cargar("balonmano");
            // At 2.9 s the match is still the last scene loaded, and at 3.1 s the menu follows.
            Esperar(2.9f);
            Assert.Equal("balonmano", cargadas[^1]);
            Esperar(0.2f);
            Assert.Equal("menu", cargadas[^1]);
            Assert.Equal(sigue, PlayerPrefs.GetInt("sigueLiga"));
            // partidos is reset only when the cup ends. For a cup win it is left unchecked.
            if (sigue == 0) Assert.Equal(0, PlayerPrefs.GetInt("partidos"));
            // Whatever the result, the time limit goes back to 1 and both scores to 0 for the next
            // match.
            Assert.Equal(1f, PlayerPrefs.GetFloat("tiempoMenu"));
            Assert.Equal(0, PlayerPrefs.GetInt("puntuacionPlayer") + PlayerPrefs.GetInt("puntcpu"));
        }
    }

    [Fact]
    public void El_jugador_que_toca_la_pelota_la_lleva_pasa_y_tira()
    {
        Partido();
        Frames(2);
        GameObject a = O("Jugador"), b = O("Jugador1");
        Transform balon = O("pelota").transform;
        // After the kick-off frames the player holding the ball is renamed "jugador", wears his
        // ring and gets the pass and shoot buttons.
        Assert.True(O("aroJugador").activeSelf);
        Assert.Equal("jugador", a.name);
        Assert.Equal(1, PlayerPrefs.GetInt("jugador"));
        Assert.True(O("botonPase").activeSelf && O("botonTiro").activeSelf);
        Assert.False(O("botonDefensa").activeSelf);
        a.transform.position = new Vector3(-3, 0, 0);
        Frames(1);
        Assert.Equal(a.transform.position, balon.position);

        // Passes there and back and there again, the ball turned round as it is after rolling.
        for (int pase = 0; pase < 3; pase++)
        {
            // Even passes go from a to b and odd ones back, so after three passes b holds the
            // ball.
            GameObject desde = pase % 2 == 0 ? a : b, hacia = pase % 2 == 0 ? b : a;
            // The ball is turned to (1, 0, pase), which differs each time, so the pass must aim at
            // the receiver whatever way the ball faces.
            balon.rotation = Quaternion.LookRotation(new Vector3(1, 0, pase), Vector3.up);
            // The sound object is switched off first so its activation by Pasarpelota can be
            // observed.
            O("sonidoPase").SetActive(false);
            if (desde == a) C<Jugador>("Jugador").Pasarpelota(O("sonidoPase"));
            else C<Jugador1>("Jugador1").Pasarpelota(O("sonidoPase"));
            Assert.True(O("sonidoPase").activeSelf);
            Vector3 antes = balon.position;
            Frames(1);
            // Within one frame the gap to the receiver must shrink to about 0.8 of its earlier
            // size.
            Cerca(0.8f * Vector3.Distance(hacia.transform.position, antes), Vector3.Distance(hacia.transform.position, balon.position));
            Esperar(0.5f);
            // After 0.5 s the roles have swapped names: the passer is "equipo" and the receiver
            // "jugador".
            Assert.Equal(("equipo", "jugador"), (desde.name, hacia.name));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("jugador1"));
        Assert.True(O("aroJugador1").activeSelf);

        b.GetComponent<Jugador1>().Tirar();
        float x = balon.position.x;
        Frames(1);
        // The shot moves the ball about 0.4 towards negative x in a frame. Two frames later
        // defense replaces pass and shoot.
        Cerca(x - 0.4f, balon.position.x);
        Frames(2);
        Assert.True(O("botonDefensa").activeSelf);
        Assert.False(O("botonPase").activeSelf || O("botonTiro").activeSelf);
        // After 1.5 s the ball must lie still between x -18.9 and -17.6, the range of the goal
        // used in the scoring tests.
        Esperar(1.5f);
        x = balon.position.x;
        Frames(1);
        Assert.Equal(x, balon.position.x);
        Assert.InRange(x, -18.9f, -17.6f);
    }

    [Fact]
    public void El_jugador_mira_hacia_el_joystick_y_corre_a_su_sitio_si_el_otro_tiene_la_pelota()
    {
        PlayerPrefs.SetInt("equipoSaca", 2);
        Partido();
        Frames(2);
        Transform a = O("Jugador").transform, b = O("Jugador1").transform;
        a.position = new Vector3(10, 0, -10);
        b.position = new Vector3(-10, 0, 10);
        Frames(1);
        // Players placed outside their area are pulled back within one frame: a to (6.73, -8.12),
        // b to (-7.73, 7.83).
        Assert.Equal((6.73f, -8.12f), (a.position.x, a.position.z));
        Assert.Equal((-7.73f, 7.83f), (b.position.x, b.position.z));

        // Nobody has the ball and Jugador1 is chosen to defend: only he turns.
        Animator animador = C<Animator>("Jugador1");
        // A joystick to the right gives b a right vector of about (0, 0, -1), so he faces +x. The
        // animator gets correr 0 and girar 1, and a keeps right along +x.
        CnInputManager.joystick = new Vector2(1, 0);
        Frames(2);
        Cerca(-1, b.right.z);
        Assert.Equal((0f, 1f), (animador.GetFloat("correr"), animador.GetFloat("girar")));
        Cerca(1, a.right.x);
        // The diagonal leaves b's facing as it was but sets correr to -0.3.
        CnInputManager.joystick = new Vector2(0.3f, -0.3f);
        Frames(2);
        Cerca(-1, b.right.z);
        Assert.Equal(-0.3f, animador.GetFloat("correr"));
        // With camara1 active, joystick up turns b until his right vector is about -x, so he faces
        // -z, and correr becomes -1.
        O("camara1").SetActive(true);
        O("camara2").SetActive(false);
        CnInputManager.joystick = new Vector2(0, 1);
        Frames(2);
        Cerca(-1, b.right.x);
        Assert.Equal(-1f, animador.GetFloat("correr"));

        // The keeper throws to Jugador1, the nearer; Jugador runs to his attack spot.
        Hasta(() => PlayerPrefs.GetInt("jugador1") == 1);
        Frames(2);
        Assert.True(C<Animator>("Jugador").GetBool("correrIA"));
        Assert.Equal(1, C<MoverPersonaje>("Jugador").pelotaAdversario);
        Assert.Equal(1, C<MoverPersonaje1>("Jugador1").pelotaAdversario);
        // Within a second, a is expected to be about one unit closer to posAtaqueDer.
        float haciaSitio = Vector3.Distance(a.position, Posicion("posAtaqueDer"));
        Esperar(1);
        Cerca(haciaSitio - 1, Vector3.Distance(a.position, Posicion("posAtaqueDer")));
    }

    [Fact]
    public void El_boton_de_defensa_cambia_el_jugador_que_dirige_el_joystick()
    {
        PlayerPrefs.SetInt("equipoSaca", 2);
        Partido();
        Frames(2);
        MoverPersonaje a = C<MoverPersonaje>("Jugador");
        MoverPersonaje1 b = C<MoverPersonaje1>("Jugador1");
        Assert.Equal((false, true), (a.JugadorDefen, b.JugadorDefensa));
        Assert.True(O("aroJugador1").activeSelf);
        // Each press calls both players' EligeJugadorDefensa. The defender and the ring flip from
        // b to a after one press and back to b after two.
        for (int pulsos = 1; pulsos <= 2; pulsos++)
        {
            a.EligeJugadorDefensa();
            b.EligeJugadorDefensa();
            Frames(1);
            Assert.Equal((pulsos == 1, pulsos == 2), (a.JugadorDefen, b.JugadorDefensa));
            Assert.Equal((pulsos == 1, pulsos == 2), (O("aroJugador").activeSelf, O("aroJugador1").activeSelf));
        }
        CnInputManager.joystick = new Vector2(1, 0);
        Frames(1);
        // Only the defender, b, turns to the joystick. a keeps right along +x.
        Cerca(-1, b.transform.right.z);
        Cerca(1, a.transform.right.x);
    }

    [Fact]
    public void Los_porteros_paran_sacan_y_el_rival_saca_3_s_despues_de_cada_parada()
    {
        PlayerPrefs.SetInt("equipoSaca", 1);
        Partido();
        Frames(2);
        portero propio = C<portero>("portero"), rival = C<portero>("porterocontrario");
        Assert.Equal(Posicion("brazoportero"), Posicion("pelota"));
        Assert.True(O("botonSacar").activeSelf);
        Assert.False(O("botonPase").activeSelf || O("botonTiro").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("posesionPortero"));
        Assert.True(C<Animator>("portero").GetBool("parada"));

        // The throw goes to the nearer player even with the ball turned round.
        O("pelota").transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0), Vector3.up);
        // The ball is turned to +x first, so the throw must still reach the nearer player.
        propio.Sacar();
        bool manos = false;
        for (int i = 0; i < 60; i++)
        {
            Frames(1);
            // levantarManos only has to be true on some frame of the 60, as both it and parada are
            // cleared by the end.
            manos |= C<Animator>("portero").GetBool("levantarManos");
        }
        Assert.True(manos);
        Assert.Equal("jugador", O("Jugador").name);
        Assert.False(C<Animator>("portero").GetBool("levantarManos"));
        Assert.False(C<Animator>("portero").GetBool("parada"));

        // Jugador1 is moved to (6, 0, 7), leaving Jugador as the one who gets the ball.
        O("Jugador1").transform.position = new Vector3(6, 0, 7);
        for (int parada = 0; parada < 2; parada++)
        {
            Hasta(() => PlayerPrefs.GetInt("jugador") == 1);
            C<Jugador>("Jugador").Tirar();
            Hasta(() => rival.posesion);
            Assert.Equal(1, PlayerPrefs.GetInt("posesionPorteroIA"));
            // The rival keeper keeps the ball at his arm until about 3 s after the save and lets
            // go only then. The loop repeats to show that the delay works again after a second
            // save.
            Esperar(2.9f);
            Assert.True(rival.posesion);
            Assert.Equal(Posicion("brazoporterocontrario"), Posicion("pelota"));
            Esperar(0.2f);
            Assert.False(rival.posesion);
        }
    }

    [Fact]
    public void La_pelota_en_la_porteria_activa_balonPorteria()
    {
        Partido();
        O("Jugador").SetActive(false);
        O("Jugador1").SetActive(false);
        Frames(1);
        // The flag starts at 0 with the ball in play and becomes 1 two frames after the ball is
        // placed in the goal at x -18.4.
        Assert.Equal(0, PlayerPrefs.GetInt("balonPorteria"));
        O("pelota").transform.position = new Vector3(-18.4f, 0, 3);
        Frames(2);
        Assert.Equal(1, PlayerPrefs.GetInt("balonPorteria"));
    }

    [Fact]
    public void La_camara_sigue_la_pelota_suavemente_hasta_su_limite()
    {
        PlayerPrefs.SetInt("equipoSaca", 2);
        Partido();
        Frames(2);
        // Two frames after kick-off the camera's x lies between -7.9 and -0.01, moving but not yet
        // at its end. After 2.5 s it rests exactly at (-8, 10, -15).
        Assert.InRange(Posicion("camara2").x, -7.9f, -0.01f);
        Esperar(2.5f);
        Assert.Equal(new Vector3(-8, 10, -15), Posicion("camara2"));
    }

    [Fact]
    public void Un_objeto_con_desactivarTiempo_se_oculta_2_s_despues_de_mostrarse()
    {
        Partido();
        GameObject sonido = O("sonidoPase");
        // Two rounds show that the 2 s timer starts again each time the object is shown, and not
        // only the first time.
        for (int vez = 0; vez < 2; vez++)
        {
            sonido.SetActive(true);
            Esperar(1.9f);
            Assert.True(sonido.activeSelf);
            Esperar(0.2f);
            Assert.False(sonido.activeSelf);
        }
    }
}
