// The build's scenes, made in code from the scripts of src/ as the Unity editor would hold them;
// the art is left out (sprites are blank placeholders with a name).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Cenas
{
    public const int camadaChao = 8;

    public static void Iniciar() => Host.Scenes(("Menu", Menu), ("Fase1", Fase1), ("Fase2", Fase2));

    static void Menu()
    {
        var m = Objeto("menu", 0f, 0f).AddComponent<menu>();
        m.cena = "Fase1";
        m.comojogar = Objeto("comojogar", 0f, 0f);
        m.comojogar.SetActive(false);
        m.sobre = Objeto("sobre", 0f, 0f);
        m.sobre.SetActive(false);
    }

    /// <summary>Along the way right: each thing the dino meets walking and jumping, then the Portal.</summary>
    static void Fase1()
    {
        Chao(21f, -0.5f, 48f, 1f);
        Jogador(0f);
        Caixa(Objeto("ChaDeSumico", 3f, 0.5f), 1f, 1f, true).gameObject.AddComponent<ChaDeSumico>();
        ChaoFalso(typeof(chao_falso), 6f);
        Chao(11f, 0.9f, 3f, 0.2f);
        Patrulha(typeof(chamar_espinhos), 11f);
        Espinhos(typeof(espinhos), "Espinhos", 15f);
        Chao(19f, 0.9f, 3f, 0.2f);
        Patrulha(typeof(pitero_script), 19f);
        Caixa(Objeto("Ataque", 22f, 0.25f, "Ataque"), 1f, 0.5f).gameObject.AddComponent<ataque>();
        Chao(26f, 0.9f, 3f, 0.2f);
        Patrulha(typeof(obstaculo_inim), 26f);
        Pedras(typeof(pedra_falsa), typeof(pedra), "", 32f);
        Objeto("fundo", 1f, 5f).AddComponent<parallax>().vel = 500f;
        Objeto("contador", 0f, 0f).AddComponent<vida_Dino>().vidaMax = 3;
        Caixa(Objeto("Portal", 40f, 1f, "Portal"), 1f, 2f, true);
    }

    /// <summary>The lava rises from below; the win zone is a short walk right.</summary>
    static void Fase2()
    {
        Chao(8f, -0.5f, 22f, 1f);
        Jogador(0f);
        var l = Objeto("lava", 8f, -4f, "Lava");
        Corpo(l, RigidbodyType2D.Kinematic);
        Caixa(l, 30f, 4f, true);
        var lava = l.AddComponent<lava>();
        lava.contagem = 1f;
        lava.velo = 1f;
        var painel = Objeto("VoceVenceu", 0f, 0f);
        painel.SetActive(false);
        var zona = Objeto("voceVenceu", 8f, 1f);
        Caixa(zona, 1f, 2f, true);
        zona.AddComponent<voceVenceu>().VoceVenceu = painel;
    }

    public static GameObject Objeto(string name, float x, float y, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0f);
        return o;
    }

    public static BoxCollider2D Caixa(GameObject o, float w, float h, bool trigger = false)
    {
        var c = o.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        c.isTrigger = trigger;
        return c;
    }

    public static Rigidbody2D Corpo(GameObject o, RigidbodyType2D type)
    {
        var rb = o.AddComponent<Rigidbody2D>();
        rb.bodyType = type;
        return rb;
    }

    public static GameObject Chao(float x, float y, float w, float h)
    {
        var o = Objeto("chao", x, y);
        o.layer = camadaChao;
        Caixa(o, w, h);
        return o;
    }

    /// <summary>The dino standing on y 0, with its hit box, heart bar and GameOver panel.</summary>
    public static movimentacao Jogador(float x)
    {
        var o = Objeto("dino", x, 0.5f, "Player");
        Corpo(o, RigidbodyType2D.Dynamic);
        Caixa(o, 1f, 1f);
        Caixa(o, 1.1f, 1.1f, true);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Animator>();
        var m = o.AddComponent<movimentacao>();
        m.vel = 5f;
        m.alturaPulo = 8f;
        m.oqSerChao = 1 << camadaChao;
        m.detectaChao = Sonda(o, 0f, -0.5f);
        o.AddComponent<triggerDino>();
        m.GameOver = Objeto("GameOver", 0f, 0f);
        m.GameOver.AddComponent<gameover>();
        m.GameOver.SetActive(false);
        var barra = Objeto("coracoes", 0f, 0f).AddComponent<vidas>();
        barra.coracaobar = barra.gameObject.AddComponent<Image>();
        barra.bar = Enumerable.Range(0, 4).Select(i => new Sprite { name = "coracao" + i }).ToArray();
        return m;
    }

    static Transform Sonda(GameObject dono, float x, float y)
    {
        var s = new GameObject("detectaChao");
        s.transform.parent = dono.transform;
        s.transform.localPosition = new Vector3(x, y, 0f);
        return s.transform;
    }

    /// <summary>
    /// A patroller (chamar_espinhos..8, pitero_script, obstaculo_inim) walking right on a platform whose top is
    /// y 1; its probe is at the front of its art, which faces left but for the pitero's.
    /// </summary>
    public static GameObject Patrulha(Type type, float x)
    {
        var o = Objeto(type.Name, x, 1.5f);
        Corpo(o, RigidbodyType2D.Dynamic);
        Caixa(o, 1f, 1f);
        o.AddComponent<SpriteRenderer>();
        dynamic p = o.AddComponent(type);
        p.vel = 2f;
        p.forca_Pulo = 300f;
        p.oqSerChao = (LayerMask)(1 << camadaChao);
        p.detectaChao = Sonda(o, type == typeof(pitero_script) ? 0.6f : -0.6f, -0.5f);
        return o;
    }

    public static GameObject Espinhos(Type type, string tag, float x)
    {
        var o = Objeto(tag, x, 0.25f, tag);
        Caixa(o, 1f, 0.5f);
        o.AddComponent(type);
        return o;
    }

    /// <summary>
    /// A falling floor piece (chao_falso, chao_falso2): solid, with a trigger a little above it.
    /// </summary>
    public static GameObject ChaoFalso(Type type, float x)
    {
        var o = Objeto(type.Name, x, 0.3f);
        Corpo(o, RigidbodyType2D.Static);
        Caixa(o, 1f, 0.6f);
        Caixa(o, 1f, 0.8f, true);
        dynamic c = o.AddComponent(type);
        c.gravidade = 1f;
        c.massa = 2f;
        return o;
    }

    /// <summary>
    /// The fake rock (tag PedraFalsa + n) at head height with the rock (tag Pedra + n) resting on it, above
    /// a Trigger object on the ground: touched, the fake rock drops, the rock falls onto the Trigger.
    /// </summary>
    public static GameObject Pedras(Type falsa, Type pedra, string n, float x)
    {
        var f = Objeto(falsa.Name, x, 1.15f, "PedraFalsa" + n);
        Corpo(f, RigidbodyType2D.Static);
        Caixa(f, 1f, 0.5f);
        dynamic pf = f.AddComponent(falsa);
        pf.gravidade = 1f;
        pf.massa = 1f;
        pf.forca_quicar = 300f;
        var p = Objeto(pedra.Name, x, 1.8f, "Pedra" + n);
        Corpo(p, RigidbodyType2D.Dynamic);
        Caixa(p, 0.8f, 0.8f);
        p.AddComponent(pedra);
        Caixa(Objeto("Trigger", x, 0.4f, "Trigger"), 1f, 0.8f, true);
        return f;
    }
}
