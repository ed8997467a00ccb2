// The host: starts on the "menu" scene, runs frames of 1/60 s and takes the player's taps and
// stick as commands on standard input, one a line, until the input ends:
//   press OBJECT METHOD [ARG]   a button: calls that public method; ARG names the object whose
//                               GameObject or Animator is handed in
//   stick H V                   holds the joystick at H, V
//   wait SECONDS                runs that many seconds of frames
//   show OBJECT                 prints the object: active, position and its components' public fields
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;

Escenas.Registrar();
foreach (string escena in SceneManager.builders.Keys.ToArray())
{
    Action construir = SceneManager.builders[escena];
    SceneManager.builders[escena] = () => { Console.WriteLine("scene: " + escena); construir(); };
}
SceneManager.LoadScene("menu");
Engine.Frame(0);

string linea;
while ((linea = Console.ReadLine()) != null)
{
    string[] palabras = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (palabras.Length == 0) continue;
    string orden = palabras[0];
    if (orden == "stick" && palabras.Length == 3 && Numero(palabras[1], out float h) && Numero(palabras[2], out float v))
        CnInputManager.joystick = new Vector2(h, v);
    else if (orden == "wait" && palabras.Length == 2 && Numero(palabras[1], out float segundos))
        for (int i = 0; i < Math.Round(segundos * 60); i++) Engine.Frame(1 / 60f);
    else if ((orden == "press" && palabras.Length >= 3 || orden == "show" && palabras.Length == 2) && !Escenas.objetos.ContainsKey(palabras[1]))
        Console.WriteLine("no object named " + palabras[1]);
    else if (orden == "press" && palabras.Length >= 3)
        Pulsar(Escenas.objetos[palabras[1]], palabras[2], palabras.ElementAtOrDefault(3));
    else if (orden == "show" && palabras.Length == 2)
        Mostrar(Escenas.objetos[palabras[1]]);
    else
        Console.WriteLine("not a command or a bad number: " + linea);
}

static bool Numero(string texto, out float valor) => float.TryParse(texto, NumberStyles.Float, CultureInfo.InvariantCulture, out valor);

static void Pulsar(GameObject objeto, string metodo, string argumento)
{
    foreach (Component componente in objeto.GetComponents<Component>())
    {
        MethodInfo m = componente.GetType().GetMethod(metodo);
        if (m == null) continue;
        object[] valores = new object[m.GetParameters().Length];
        if (valores.Length == 1)
        {
            if (argumento == null || !Escenas.objetos.TryGetValue(argumento, out GameObject dado))
            {
                Console.WriteLine("no object named " + argumento);
                return;
            }
            valores[0] = m.GetParameters()[0].ParameterType == typeof(GameObject) ? dado : dado.GetComponent<Animator>();
        }
        m.Invoke(componente, valores);
        return;
    }
    Console.WriteLine("no method " + metodo + " on " + objeto.name);
}

static void Mostrar(GameObject objeto)
{
    Console.WriteLine($"{objeto.name}: active {objeto.activeSelf}, position {objeto.transform.position}");
    foreach (Component componente in objeto.GetComponents<Component>().Where(c => !(c is Transform)))
    {
        var campos = componente.GetType().GetFields().Select(f => f.Name + "=" + Valor(f.GetValue(componente)))
            .Concat(componente.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component))
                .Select(p => p.Name + "=" + Valor(p.GetValue(componente))));
        Console.WriteLine($"  {componente.GetType().Name}: {string.Join(", ", campos)}");
    }
}

static string Valor(object valor) => valor switch
{
    null => "-",
    GameObject g => g.name,
    Component c => c.gameObject.name,
    Sprite s => s.name,
    Material m => m.name,
    IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
    _ => valor.ToString(),
};
