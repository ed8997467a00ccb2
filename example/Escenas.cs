using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the two scenes, "menu" and "balonmano": creates each object, adds the
/// project's components and sets their public fields as the inspector would. Missing art (sprites,
/// materials) is a blank placeholder.
/// </summary>
public static class Escenas
{
    /// <summary>The objects of the loaded scene, by the name given here (players rename themselves).</summary>
    public static readonly Dictionary<string, GameObject> objetos = new Dictionary<string, GameObject>();

    public static void Registrar()
    {
        SceneManager.builders["menu"] = Menu;
        SceneManager.builders["balonmano"] = Balonmano;
    }

    static GameObject Objeto(string nombre, float x = 0, float y = 0, float z = 0, bool activo = true)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.transform.position = new Vector3(x, y, z);
        objeto.SetActive(activo);
        objetos[nombre] = objeto;
        return objeto;
    }

    static T Con<T>(string nombre, bool activo = true) where T : Component, new() => Objeto(nombre, activo: activo).AddComponent<T>();

    /// <summary>An object with a box collider of the given width (x) and length (z).</summary>
    static GameObject Solido(string nombre, string tag, float x, float z, float ancho, float largo)
    {
        GameObject objeto = Objeto(nombre, x, 0, z);
        objeto.tag = tag;
        objeto.AddComponent<Collider>().size = new Vector3(ancho, 2, largo);
        return objeto;
    }

    /// <summary>Sets a serialized field by its name, as the inspector does.</summary>
    static void Poner(Component componente, string campo, object valor) => componente.GetType().GetField(campo).SetValue(componente, valor);

    static void Menu()
    {
        objetos.Clear();
        GameObject menuPrincipal = Objeto("canvasMenuPrincipal");
        play eleccion = Con<play>("canvasElegirJugador", false);
        eleccion.canvasElegirJugador = eleccion.gameObject;
        eleccion.canvasElegirModo = menuPrincipal;
        foreach (string equipo in new[] { "España", "Alemania", "Dinamarca", "Francia" })
        {
            string modelo = equipo == "España" ? "españa" : equipo;
            Poner(eleccion, modelo, Objeto(modelo));
            Poner(eleccion, "texto" + equipo, Objeto("texto" + equipo));
            foreach (string barra in new[] { "velocidad", "pase", "defensa" })
                Poner(eleccion, barra + equipo, Con<Image>(barra + equipo));
        }

        menuElegir menu = Con<menuElegir>("menuElegir");
        menu.canvasMenuPrincipal = menuPrincipal;
        menu.canvasElegirJugador = eleccion.gameObject;
        menu.canvasAjustes = Objeto("canvasAjustes", activo: false);
        menu.sonido = Objeto("sonido");

        Animator fondo = Con<Animator>("fondoJugadores");
        fondo.enabled = false;
        fondo.gameObject.AddComponent<activarTiempo>().FondoJugadores = fondo;
        Objeto("plataforma", y: 0.5f).AddComponent<Mover>().speed = 1;

        // The cup. Liga's object is what play's canvasCopa and menuElegir's canvasLiga switch on;
        // it comes after menuElegir's, so it keeps cup mode set after menuElegir writes "eligeLiga".
        Liga liga = Con<Liga>("canvasCopa", false);
        eleccion.canvasCopa = menu.canvasLiga = liga.gameObject;
        liga.canvasLiga = Objeto("panelLiga");
        liga.canvasUltimoPartido = Objeto("panelFinal", activo: false);
        IEnumerable<string> imagenes = Enumerable.Range(1, 8).Select(i => "imagen" + i)
            .Concat(Enumerable.Range(1, 4).Select(i => "imagenGanador" + i))
            .Concat(new[] { "ultimoPartidoPlayer", "ultimoPartidoCPU" });
        foreach (string imagen in imagenes) Poner(liga, imagen, Con<Image>(imagen));
        foreach (string pais in new[] { "españa", "Alemania", "Francia", "Dinamarca", "Croacia", "Brasil", "Japon", "catar" })
            Poner(liga, pais, new Sprite { name = pais });
    }

    static void Balonmano()
    {
        objetos.Clear();
        materialEquipo kit = Con<materialEquipo>("materialEquipo");
        kit.jugador = new Material { name = "jugador", color = new Color(0.5f, 0.5f, 0.5f) };
        kit.españa = new Material { name = "españa", color = new Color(1, 0, 0) };
        kit.alemania = new Material { name = "alemania", color = new Color(0, 0, 0) };
        kit.dinamarca = new Material { name = "dinamarca", color = new Color(1, 1, 1) };
        kit.francia = new Material { name = "francia", color = new Color(0, 0, 1) };

        GameObject camara1 = Objeto("camara1", activo: false);
        moverCamara camara = Con<moverCamara>("camara2");
        camara.transform.position = new Vector3(0, 10, -15);
        camara.minCamPos = new Vector2(-8, 0);
        camara.maxCamPos = new Vector2(8, 0);
        camara.smoothTime = 0.5f;
        Objeto("sonidoPase", activo: false).AddComponent<desactivarTiempo>();

        // Shots travel towards -x: the opponent's goal and keeper at that end, the player's at +x.
        GameObject balon = Solido("pelota", "pelota", -2, 0, 0.5f, 0.5f);
        camara.balon = balon;
        Solido("porteriaContrario", "porteriaContrario", -18.4f, 0, 1, 7).AddComponent<parada>().pelota = balon;
        Solido("porteria", "porteria", 17.5f, 0, 1, 7);

        // A shot from Jugador meets the keeper; one from Jugador1 goes past him into the goal.
        GameObject jugadorA = Solido("Jugador", "player", -2, 0, 1, 1);
        GameObject jugadorB = Solido("Jugador1", "player", -2, 3, 1, 1);
        Component[] jugadores = { jugadorA.AddComponent<Jugador>(), jugadorB.AddComponent<Jugador1>() };
        Component[] movimientos = { jugadorA.AddComponent<MoverPersonaje>(), jugadorB.AddComponent<MoverPersonaje1>() };
        string[] lados = { "Der", "Izq" };
        for (int i = 0; i < 2; i++)
        {
            GameObject cuerpo = jugadores[i].gameObject, aro = Objeto("aro" + cuerpo.name, activo: false);
            Animator animador = cuerpo.AddComponent<Animator>();
            NavMeshAgent agente = cuerpo.AddComponent<NavMeshAgent>();
            agente.enabled = false;
            Poner(jugadores[i], "jugador1", cuerpo);
            Poner(jugadores[i], "pelota", balon);
            Poner(jugadores[i], "pase", animador);
            Poner(jugadores[i], "aroPosesion", aro);
            Poner(movimientos[i], i == 0 ? "jugador" : "jugador1", animador);
            Poner(movimientos[i], "jugadorIA", agente);
            Poner(movimientos[i], "posAtaque" + lados[i], Objeto("posAtaque" + lados[i], -6, 0, i == 0 ? -3 : 3));
            Poner(movimientos[i], "aroPosesion", aro);
            Poner(movimientos[i], "camara1", camara1);
            Poner(movimientos[i], "camara2", camara.gameObject);
            // The edges the players are put back on: the upper ones in LimiteMinPersonaje.
            Poner(movimientos[i], "LimiteMinPersonaje", new Vector3(6.73f, 0, 7.83f));
            Poner(movimientos[i], "LimiteMaxPersonaje", new Vector3(-7.73f, 0, -8.12f));
        }
        Jugador jugador = (Jugador)jugadores[0];
        jugador.botonPase = Objeto("botonPase");
        jugador.botonTiro = Objeto("botonTiro");
        jugador.botonDefensa = Objeto("botonDefensa");
        ((Jugador1)jugadores[1]).TienePelota = jugador;

        // The opponent's keeper comes first, so the throw-out button follows the player's keeper.
        portero[] porteros = { Portero("porterocontrario", -17), Portero("portero", 16.5f) };
        GameObject botonSacar = Objeto("botonSacar");
        foreach (portero p in porteros)
        {
            p.balon = balon;
            p.jugador1 = jugadorA;
            p.jugador2 = jugadorB;
            p.botonSacar = botonSacar;
            p.botonPasar = jugador.botonPase;
            p.botonTirar = jugador.botonTiro;
            p.botonDefensa = jugador.botonDefensa;
        }

        pelota juego = balon.AddComponent<pelota>();
        juego.fuerzaPelota = jugador.tirarPelota = balon.AddComponent<ConstantForce>();
        juego.Jugador1 = jugadorA;
        juego.Jugador2 = jugadorB;
        juego.PorteroOponente = porteros[0].gameObject;
        juego.PorteroJugador = porteros[1].gameObject;
        juego.marcadorPlayer = Con<Text>("marcadorPlayer");
        juego.marcadorContrario = Con<Text>("marcadorContrario");
        juego.españa = Objeto("españa");
        juego.alemania = Objeto("alemania");
        juego.dinamarca = Objeto("dinamarca");
        juego.francia = Objeto("francia");
        Objeto("finPartido").AddComponent<finPartido>();
    }

    /// <summary>A keeper with his arm half a unit towards the pitch.</summary>
    static portero Portero(string nombre, float x)
    {
        GameObject cuerpo = Solido(nombre, "Untagged", x, 0, 1.5f, 1.5f);
        portero p = cuerpo.AddComponent<portero>();
        p.porteroContrario = cuerpo.AddComponent<Animator>();
        p.brazo = Objeto("brazo" + nombre, x - System.Math.Sign(x) * 0.5f);
        return p;
    }
}
