// The start: plays the build's scenes on the Unity stand-in, one command a line from standard input,
// and prints after each command what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string uso = "usage: right N | left N | wait N | jump | click NAME";

    public static void Main()
    {
        // Invariant culture makes the 0.00 formats in Estado print a dot as the decimal separator,
        // whatever the machine's settings.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Cenas.Iniciar();
        var antes = new Dictionary<GameObject, string>();
        // No scene has build index -1, so the first Mostrar prints the scene name and every root
        // object.
        int cena = -1;
        Mostrar(antes, ref cena);
        string linha;
        // Reading stops at the end of input, or once a behaviour calls Application.Quit, which
        // sets Host.quitRequested.
        while (!Host.quitRequested && (linha = Console.ReadLine()) != null)
        {
            var p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A count of zero, a negative count or a non-number falls through to the usage line;
            // wait plays frames with the axis at 0.
            if (p.Length == 2 && p[0] is "right" or "left" or "wait" && int.TryParse(p[1], out int n) && n > 0)
            {
                Host.horizontal = p[0] == "right" ? 1f : p[0] == "left" ? -1f : 0f;
                for (int i = 0; i < n && !Host.quitRequested; i++) Host.Frame();
                // Releasing the axis keeps a later jump or click from walking the dino.
                Host.horizontal = 0f;
            }
            else if (p.Length == 1 && p[0] == "jump")
            {
                // GetButtonDown reports the press only during the next frame, so exactly one frame
                // is played for it.
                Host.Jump();
                Host.Frame();
            }
            else if (p.Length == 2 && p[0] == "click")
            {
                // As a UI button does: the public method of that name on a behaviour of the screen.
                var botao = Host.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
                    .FirstOrDefault(b => b.GetType().GetMethod(p[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)?.GetParameters().Length == 0);
                // DeclaredOnly limits the search to methods the behaviour's own class declares;
                // the first active object in Host.objects order that has a parameterless one wins.
                if (botao == null)
                {
                    Console.WriteLine($"no button {p[1]} on the screen");
                    // continue skips Mostrar, since no frame was played.
                    continue;
                }
                Host.Send(botao, p[1]);
                Host.Frame();
            }
            else
            {
                Console.WriteLine(uso);
                continue;
            }
            Mostrar(antes, ref cena);
        }
        if (Host.quitRequested) Console.WriteLine("Application.Quit: the game ends");
    }

    /// <summary>The scene's name when a scene was loaded, then a line for each object changed or gone.</summary>
    static void Mostrar(Dictionary<GameObject, string> antes, ref int cena)
    {
        var ativa = SceneManager.GetActiveScene();
        // Reloading the same scene keeps its build index but destroys every remembered object, so
        // that also counts as a new scene; an empty dictionary passes All too.
        if (ativa.buildIndex != cena || antes.Keys.All(o => !o))
        {
            cena = ativa.buildIndex;
            antes.Clear();
            Console.WriteLine("scene " + ativa.name);
        }
        // Destroyed objects test false as bool; the list copy lets them be removed while looping.
        foreach (var o in antes.Keys.Where(o => !o).ToList())
        {
            Console.WriteLine(o.name + " gone");
            antes.Remove(o);
        }
        // Children such as the dino's detectaChao probe are left out; only objects with no parent
        // are shown.
        foreach (var o in Host.objects.Where(o => o.transform.parent == null))
        {
            var s = Estado(o);
            // An object is printed only when it is new or its state line differs from the last one
            // shown.
            if (!antes.TryGetValue(o, out var visto) || visto != s) Console.WriteLine(s);
            antes[o] = s;
        }
    }

    static string Estado(GameObject o)
    {
        var t = o.transform;
        var s = $"{o.name}: at ({t.position.x:0.00}, {t.position.y:0.00})";
        if (t.localScale.x < 0) s += " mirrored";
        if (t.eulerAngles.z != 0) s += $" rotated {t.eulerAngles.z}";
        if (!o.activeSelf) s += " inactive";
        var rb = o.GetComponent<Rigidbody2D>();
        if (rb != null) s += " " + rb.bodyType;
        // Each collider adds an entry; the dino, for one, prints solid:on trigger:on.
        foreach (var c in o.GetComponents<Collider2D>()) s += $" {(c.isTrigger ? "trigger" : "solid")}:{(c.enabled ? "on" : "off")}";
        var r = o.GetComponent<Renderer>();
        if (r != null) s += r.enabled ? " shown" : " hidden";
        var a = o.GetComponent<Animator>();
        if (a?.state != null) s += " " + a.state;
        var img = o.GetComponent<Image>();
        if (img?.sprite != null) s += " " + img.sprite.name;
        return s;
    }
}
