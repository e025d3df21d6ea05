// One short test per behaviour of the game: the scripts of src/ in a scene, played frame by frame by the
// stand-in's loop, with input set as the host sets it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Finds a game class by name, so the numbered variants need not be written out; gives null if
    /// no class has that name.
    /// </summary>
    static Type Tipo(string nome) => typeof(movimentacao).Assembly.GetType(nome);

    /// <summary>The spike callers with their spikes, and the pitero with its Ataque object.</summary>
    public static TheoryData<Type, Type, string> Inimigos()
    {
        // Nine rows: the pitero with ataque, then chamar_espinhos and chamar_espinhos2 to 8, each
        // with the espinhos class of the same suffix and its tag.
        var d = new TheoryData<Type, Type, string> { { typeof(pitero_script), typeof(ataque), "Ataque" } };
        foreach (var n in new[] { "", "2", "3", "4", "5", "6", "7", "8" })
            d.Add(Tipo("chamar_espinhos" + n), Tipo("espinhos" + n), "Espinhos" + n);
        return d;
    }

    static movimentacao Cena(Action extra = null)
    {
        // Ground 40 wide from x -10 to 30 with its top at y 0, the dino at x 0, then the extra
        // objects; the one frame runs Awake and Start before the dino is returned.
        Host.Scenes(("Teste", () => { Cenas.Chao(10f, -0.5f, 40f, 1f); Cenas.Jogador(0f); extra?.Invoke(); }));
        Host.Frame();
        return Get<movimentacao>();
    }

    static movimentacao Fase(int indice)
    {
        // Build index 0 is Menu, 1 is Fase1 and 2 is Fase2; the load happens at the end of the
        // first frame, and the second runs Awake and Start of the new scene.
        Cenas.Iniciar();
        SceneManager.LoadScene(indice);
        Play(2);
        return Get<movimentacao>();
    }

    static T Get<T>() => Host.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    static GameObject Find(string nome) => Host.objects.First(o => o.name == nome);
    static void Bloco(string tag, float x) => Cenas.Caixa(Cenas.Objeto(tag, x, 0.5f, tag), 0.2f, 1f, true);

    static void Play(int frames)
    {
        for (int i = 0; i < frames; i++) Host.Frame();
    }

    static void Until(Func<bool> feito, int frames)
    {
        for (int i = 0; i < frames && !feito(); i++) Host.Frame();
        Assert.True(feito());
    }

    [Fact]
    public void WalkMovesAtVelAndFacesTheWay()
    {
        var dino = Cena();
        Host.horizontal = 1f;
        Play(10);
        // Ten steps of 5 × 0.02 = 0.1 would give 1.0; the expected 0.9 counts nine, so the dino
        // only moves from the second frame on.
        Assert.Equal(0.9f, dino.transform.position.x, 3);
        Assert.True(dino.transform.localScale.x > 0f);
        Host.horizontal = -1f;
        Host.Frame();
        Assert.Equal(-dino.vel, dino.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(dino.transform.localScale.x < 0f);
    }

    [Fact]
    public void JumpOnlyWhileTheProbeFindsTheGroundLayer()
    {
        var dino = Cena();
        var rb = dino.GetComponent<Rigidbody2D>();
        // The ground is on layer 8, so a mask holding only layer 3 leaves the probe finding
        // nothing and the jump is refused.
        dino.oqSerChao = 1 << 3;
        Host.Jump();
        Host.Frame();
        Assert.Equal(0f, rb.velocity.y);
        dino.oqSerChao = 1 << Cenas.camadaChao;
        Host.Jump();
        Host.Frame();
        Assert.Equal(dino.alturaPulo, rb.velocity.y);
        Play(5);
        float vy = rb.velocity.y;
        Host.Jump();
        Host.Frame();
        // Five frames after the jump the press adds nothing, and gravity keeps taking 9.81 × 0.02
        // ≈ 0.196 off the upward speed each frame.
        Assert.True(rb.velocity.y < vy);
    }

    [Fact]
    public void AnimationFollowsTheVelocity()
    {
        var anim = Cena().GetComponent<Animator>();
        Assert.Equal("dinoparado", anim.state);
        Host.horizontal = 1f;
        Play(2);
        Assert.Equal("dinoandando", anim.state);
        Host.Jump();
        Host.Frame();
        Assert.Equal("dinopulando", anim.state);
    }

    [Theory]
    [InlineData("Espinhos"), InlineData("Espinhos2"), InlineData("Espinhos3"), InlineData("Espinhos4")]
    [InlineData("Espinhos5"), InlineData("Espinhos6"), InlineData("Espinhos7"), InlineData("Espinhos8")]
    [InlineData("Pedra"), InlineData("Pedra2"), InlineData("Pedra3")]
    public void HazardCostsOneLifeThenBlinksWhileHitsDoNotCount(string tag)
    {
        // Walking right at 0.1 a frame, the dino meets the block at 1.5 first; the one at 2.2
        // comes about seven frames later, inside the blink, and the one at 6 after the blink.
        var dino = Cena(() => { Bloco(tag, 1.5f); Bloco(tag, 2.2f); Bloco(tag, 6f); });
        var sprite = dino.GetComponent<SpriteRenderer>();
        Host.horizontal = 1f;
        Until(() => dino.vida == 2, 20);
        bool piscou = false;
        int frames = 0;
        for (; dino.invuneravel && frames < 60; frames++)
        {
            Host.Frame();
            piscou |= !sprite.enabled;
        }
        Assert.True(piscou);
        // The blink lasts 29 to 31 frames, about 0.6 s at 0.02 s a frame, and ends with the sprite
        // shown.
        Assert.InRange(frames, 29, 31);
        Assert.Equal(2, dino.vida);
        Assert.True(sprite.enabled);
        Assert.False(dino.invuneravel);
        Until(() => dino.vida == 1, 30);
    }

    [Fact]
    public void LastLifeLostStopsThePlayerAndShowsGameOverTwoSecondsLater()
    {
        var dino = Cena(() => Bloco("Espinhos", 1.5f));
        dino.vida = 1;
        Host.horizontal = 1f;
        Until(() => !dino.vivo, 20);
        Assert.Equal(RigidbodyType2D.Static, dino.GetComponent<Rigidbody2D>().bodyType);
        Assert.All(dino.gameObject.GetComponents<BoxCollider2D>(), c => Assert.False(c.enabled));
        Assert.Equal("dinomorrendo", dino.GetComponent<Animator>().state);
        float x = dino.transform.position.x;
        // The body is Static, so the dino no longer moves; 95 frames are 1.9 s, before the panel
        // is due at 2 s.
        Play(95);
        Assert.Equal(x, dino.transform.position.x);
        Assert.False(dino.GameOver.activeSelf);
        Play(10);
        Assert.True(dino.GameOver.activeSelf);
    }

    [Fact]
    public void HeartBarShowsBarOfVida()
    {
        var dino = Cena(() => Bloco("Pedra", 1.5f));
        var barra = Get<vidas>();
        // The sprite shown is bar[vida]: four sprites, for 0 to 3 lives.
        Assert.Same(barra.bar[3], barra.GetComponent<Image>().sprite);
        Host.horizontal = 1f;
        Until(() => dino.vida == 2, 20);
        Assert.Same(barra.bar[2], barra.GetComponent<Image>().sprite);
    }

    [Fact]
    public void PortalLoadsTheNextBuildIndex()
    {
        // Scene A puts the portal at x 2, on the dino's way right; scene B holds one object, so
        // nothing of A may be left after the load.
        Host.Scenes(("A", () => { Cenas.Chao(0f, -0.5f, 9f, 1f); Cenas.Jogador(0f); Cenas.Caixa(Cenas.Objeto("Portal", 2f, 1f, "Portal"), 1f, 2f, true); }),
            ("B", () => Cenas.Objeto("b", 0f, 0f)));
        Host.horizontal = 1f;
        Until(() => SceneManager.GetActiveScene().buildIndex == 1, 30);
        Assert.Equal("b", Host.objects.Single().name);
    }

    [Theory, MemberData(nameof(Inimigos)), InlineData(typeof(obstaculo_inim), null, null)]
    public void PatrollerTurnsAtTheLedgeOrParedeAndFacesItsWay(Type tipo, Type parceiro, string tag)
    {
        // Only the spike callers get a Parede trigger at x -1, and they must turn there before
        // reaching the left ledge.
        bool parede = tag?.StartsWith("Espinhos") == true;
        // One render frame a physics step, then two (frame rate above the fixed rate).
        foreach (int quadros in new[] { 1, 2 })
        {
            Host.Scenes(("Teste", () =>
            {
                Cenas.Chao(0f, 0.9f, 3f, 0.2f);
                Cenas.Patrulha(tipo, 0f);
                if (parceiro != null) Cenas.Espinhos(parceiro, tag, 10f);
                if (parede) Cenas.Caixa(Cenas.Objeto("Parede", -1f, 1.5f, "Parede"), 0.2f, 1f, true);
            }));
            var inimigo = Find(tipo.Name);
            // arte is the sign of the x scale while moving right: 1 for the pitero, -1 for the
            // others; the check below fails on any frame where vx is 0, so the patroller must
            // never stop.
            float arte = tipo == typeof(pitero_script) ? 1f : -1f, min = 0f, max = 0f;
            for (int i = 0; i < 150; i++)
            {
                Host.Frame();
                // Extra Update calls with no physics step between them, as when frames come faster
                // than fixed steps.
                for (int q = 1; q < quadros; q++) Host.Send(inimigo.GetComponent<MonoBehaviour>(), "Update");
                float x = inimigo.transform.position.x, vx = inimigo.GetComponent<Rigidbody2D>().velocity.x;
                (min, max) = (Math.Min(min, x), Math.Max(max, x));
                Assert.Equal(Math.Sign(vx) * arte, Math.Sign(inimigo.transform.localScale.x));
            }
            // The right turn comes between x 1 and 1.3, short of the ledge at 1.5.
            Assert.InRange(max, 1f, 1.3f);
            // With the Parede, whose right side is at -0.9, the left turn falls between -0.6 and
            // -0.3; without it, between -1.3 and -1.
            Assert.InRange(min, parede ? -0.6f : -1.3f, parede ? -0.3f : -1f);
            Assert.Equal(1.5f, inimigo.transform.position.y, 3);
        }
    }

    [Theory, MemberData(nameof(Inimigos))]
    public void StompOpensItsPartnerBouncesThePlayerAndRemovesTheEnemy(Type tipo, Type parceiro, string tag)
    {
        var dino = Cena(() => { Cenas.Chao(3f, 0.9f, 3f, 0.2f); Cenas.Patrulha(tipo, 3f); Cenas.Espinhos(parceiro, tag, 8f); });
        var inimigo = Find(tipo.Name);
        var alvo = GameObject.FindGameObjectWithTag(tag).GetComponent<BoxCollider2D>();
        Host.horizontal = 1f;
        // The partner's collider turning into a trigger shows that the stomp opened it.
        Until(() => alvo.isTrigger, 40);
        Host.horizontal = 0f;
        Assert.True(dino.GetComponent<Rigidbody2D>().velocity.y > 5f);
        Host.Frame();
        Assert.Equal(0f, inimigo.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-180f, inimigo.transform.eulerAngles.z);
        Play(140);
        // The enemy is still there about 2.8 s after the stomp and gone 0.2 s later.
        Assert.True(inimigo);
        Play(10);
        Assert.False(inimigo);
    }

    [Theory, InlineData(typeof(chao_falso)), InlineData(typeof(chao_falso2))]
    public void FallingFloorDropsWhenTouchedAndGoesFiveSecondsLater(Type tipo)
    {
        Cena(() => Cenas.ChaoFalso(tipo, 2f));
        var chao = Find(tipo.Name);
        var rb = chao.GetComponent<Rigidbody2D>();
        Host.horizontal = 1f;
        Until(() => rb.bodyType == RigidbodyType2D.Dynamic, 20);
        // With both colliders off, the floor piece drops through the ground and can't be stood on.
        Assert.All(chao.GetComponents<BoxCollider2D>(), c => Assert.False(c.enabled));
        Assert.Equal((1f, 2f), (rb.gravityScale, rb.mass));
        Play(240);
        // 4.8 s after the drop it is below y -10, and it is removed by 5.2 s.
        Assert.True(chao.transform.position.y < -10f);
        Play(20);
        Assert.False(chao);
    }

    [Fact]
    public void VanishingPieceGoesWhenThePlayerTouchesIt()
    {
        Cena(() => Cenas.Caixa(Cenas.Objeto("ChaDeSumico", 2f, 0.5f), 1f, 1f, true).gameObject.AddComponent<ChaDeSumico>());
        var peca = Find("ChaDeSumico");
        // Standing at x 0, the dino's trigger reaches only 0.55, short of the piece starting at
        // 1.5, so the piece stays.
        Play(20);
        Assert.True(peca);
        Host.horizontal = 1f;
        Until(() => !peca, 20);
    }

    [Theory, InlineData(typeof(pedra_falsa), typeof(pedra), ""), InlineData(typeof(pedra_falsa2), typeof(pedra2), "2"),
     InlineData(typeof(pedra_falsa3), typeof(pedra3), "3")]
    public void FakeRockDropsAndTheRockOnTheTriggerBouncesIt(Type falsa, Type pedra, string n)
    {
        Cena(() => Cenas.Pedras(falsa, pedra, n, 2f));
        var rocha = Find(falsa.Name);
        var rb = rocha.GetComponent<Rigidbody2D>();
        var outra = Find(pedra.Name);
        Host.horizontal = 1f;
        // The fake rock drops once the dino walks under it; the rock resting on it then falls onto
        // the Trigger and is removed.
        Until(() => rb.bodyType == RigidbodyType2D.Dynamic, 20);
        Host.horizontal = 0f;
        Assert.Equal((1f, 1f), (rb.gravityScale, rb.mass));
        Until(() => !outra, 60);
        Assert.True(rb.velocity.y > 5f);
        Assert.False(rocha.GetComponent<BoxCollider2D>().enabled);
        Play(150);
        Assert.False(rocha);
    }

    [Fact]
    public void LavaWaitsThenRisesAndKillsAtOnceWhateverTheLives()
    {
        var dino = Fase(2);
        var lava = Find("lava").transform;
        // 0.9 s have passed, under the contagem of 1, and the lava has not moved.
        Play(45);
        Assert.Equal(-4f, lava.position.y);
        Until(() => !dino.vivo, 150);
        Assert.Equal(0, dino.vida);
        Assert.Equal("dinomorrendo", dino.GetComponent<Animator>().state);
        Assert.All(dino.gameObject.GetComponents<BoxCollider2D>(), c => Assert.False(c.enabled));
        float y = lava.position.y;
        Play(5);
        Assert.Equal(y, lava.position.y);
    }

    [Fact]
    public void WinZoneStopsTheLavaFreezesThePlayerAndShowsVoceVenceu()
    {
        var dino = Fase(2);
        var painel = Find("VoceVenceu");
        Host.horizontal = 1f;
        // The win zone is at x 8, about 70 frames' walk at 0.1 a frame.
        Until(() => painel.activeSelf, 100);
        var lava = Find("lava").transform;
        (float x, float y) = (dino.transform.position.x, lava.position.y);
        // The axis is still held, yet neither the dino nor the lava moves in 2 s.
        Play(100);
        Assert.Equal((x, y), (dino.transform.position.x, lava.position.y));
        Assert.True(dino.vivo);
    }

    [Fact]
    public void ParallaxMovesByItsXOverVel()
    {
        Host.Scenes(("Teste", () => Cenas.Objeto("fundo", 4f, 0f).AddComponent<parallax>().vel = 20f));
        Host.Frame();
        // Each frame adds x / vel: 4 / 20 = 0.2 gives 4.2, then 4.2 / 20 = 0.21 gives 4.41.
        Assert.Equal(4.2f, Find("fundo").transform.position.x, 4);
        Host.Frame();
        Assert.Equal(4.41f, Find("fundo").transform.position.x, 4);
    }

    [Fact]
    public void HealthCounterLogsFimDeJogoAtZero()
    {
        Host.Scenes(("Teste", () => Cenas.Objeto("contador", 0f, 0f).AddComponent<vida_Dino>().vidaMax = 2));
        Host.Frame();
        var log = new StringWriter();
        var saida = Console.Out;
        Console.SetOut(log);
        try
        {
            Get<vida_Dino>().ReceberDano();
            // With vidaMax 2, the first hit logs nothing, and the second, reaching zero, logs the
            // line.
            Assert.Equal("", log.ToString());
            Get<vida_Dino>().ReceberDano();
            Assert.Equal("Fim de Jogo", log.ToString().Trim());
        }
        finally { Console.SetOut(saida); }
    }

    [Fact]
    public void MenuShowsAndHidesItsPanelsAndJogarLoadsCena()
    {
        Cenas.Iniciar();
        Host.Frame();
        var m = Get<menu>();
        m.MostrarComoJogar();
        Assert.True(m.comojogar.activeSelf);
        m.BotaoSairJogar();
        Assert.False(m.comojogar.activeSelf);
        m.MostrarSobre();
        Assert.True(m.sobre.activeSelf);
        m.BotaoSairSobre();
        Assert.False(m.sobre.activeSelf);
        m.Jogar();
        Host.Frame();
        Assert.Equal("Fase1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameOverReloadsAFreshSceneWithThreeLivesAndSairQuits()
    {
        var dino = Fase(2);
        Until(() => dino.GameOver.activeSelf, 300);
        dino.GameOver.GetComponent<gameover>().ReloadLevel();
        // Two frames: the reload happens at the end of the first, and Awake and Start of the new
        // objects run in the second.
        Play(2);
        var novo = Get<movimentacao>();
        Assert.NotSame(dino, novo);
        Assert.Equal((3, true, "Fase2"), (novo.vida, novo.vivo, SceneManager.GetActiveScene().name));
        novo.GameOver.GetComponent<gameover>().Sair();
        Assert.True(Host.quitRequested);
    }
}
