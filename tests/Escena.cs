using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine with the host's two scenes registered, and runs frames of
/// 1/60 s through the stand-in's loop.
/// </summary>
public abstract class Escena
{
    /// <summary>The scenes loaded so far, in order.</summary>
    protected readonly List<string> cargadas = new List<string>();

    protected Escena()
    {
        Engine.Reset();
        Escenas.Registrar();
        foreach (string nombre in new[] { "menu", "balonmano" })
        {
            Action construir = SceneManager.builders[nombre];
            SceneManager.builders[nombre] = () => { cargadas.Add(nombre); construir(); };
        }
    }

    /// <summary>Loads the scene; none of its frames has run yet.</summary>
    protected static void Cargar(string nombre)
    {
        SceneManager.LoadScene(nombre);
        Engine.Frame(0);
    }

    protected static void Frames(int cuantos)
    {
        for (int i = 0; i < cuantos; i++) Engine.Frame(1 / 60f);
    }

    protected static void Esperar(float segundos) => Frames((int)Math.Round(segundos * 60));

    protected static GameObject O(string nombre) => Escenas.objetos[nombre];

    protected static T C<T>(string nombre) => O(nombre).GetComponent<T>();

    protected static void Cerca(float esperado, float valor) => Assert.InRange(valor, esperado - 0.01f, esperado + 0.01f);
}
