/*
 * Tests level objects against a hero built by the inherited helpers: a door opened by a key,
 * levers and a gate, hazards that hurt with or without knockback, a mine, a falling bridge, a
 * moving platform and a platform the hero can drop through. Scenes that must be reloaded are
 * registered through Host.AddScene. Stored PlayerPrefs keys decide which levers and keys count as
 * already used after a reload. Timings come from Host.Step, where 50 steps make one second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MundoTests : Prueba
{
    [Fact]
    public void LaPuertaCerradaParaAlHeroeHastaQueTomaLaLlave()
    {
        Suelo();
        var heroe = Heroe(0);
        // The door is 1 wide and 2 tall at x 3, so its left edge is at 2.5. The hero stops at x 2,
        // which means the hero is half a unit wide.
        var puerta = Nivel.Caja("Puerta", 3, 1, 1, 2);
        var animator = puerta.AddComponent<Animator>();
        // The key lies behind the hero, at x -3.
        var objeto = Nivel.Caja("Llave", -3, 0.5f, trigger: true);
        objeto.AddComponent<SpriteRenderer>();
        var llave = objeto.AddComponent<Llave>();
        llave.Puerta = puerta;
        llave.UILlave = new GameObject("UILlave");
        llave.tomaLave = objeto.AddComponent<AudioSource>();

        Host.Hold(KeyCode.D);
        Host.Step(60);
        Assert.Equal(2, heroe.transform.position.x, 0.01f);
        Assert.False(llave.UILlave.active);

        // Sixty steps left pick up the key. The door's collider goes off, abre is set, the UI key
        // shows and 1 is stored under llaveAmarrilla.
        Host.Hold(KeyCode.A);
        Host.Step(60);
        Assert.False(puerta.GetComponent<BoxCollider2D>().enabled);
        Assert.True(animator.GetBool("abre"));
        Assert.True(llave.UILlave.active);
        Assert.Equal(1, PlayerPrefs.GetInt("llaveAmarrilla"));
        Host.Hold(KeyCode.D);
        // With the door open, 150 steps right take the hero past x 4.
        Host.Step(150);
        Assert.True(heroe.transform.position.x > 4);
    }

    [Fact]
    public void LasPalancasSeGuardanYLaRejaNo()
    {
        Host.AddScene("Nivel", () =>
        {
            Suelo();
            Heroe(0);
            Palanca<Palanca>(2);
            Palanca<Palanca1>(4);
            Palanca<Palanca2>(6);
            // Palanca3's RejaSube sound is on a separate object from the lever.
            Palanca<Palanca3>(8).RejaSube = new GameObject("Sonido").AddComponent<AudioSource>();
            var reja = Palanca<ActivarReja>(10);
            reja.Puerta = reja.gameObject;
            reja.Activacion = reja.gameObject.AddComponent<AudioSource>();
        });
        SceneManager.LoadScene("Nivel");
        Host.Hold(KeyCode.D);
        // One hundred twenty steps right cross all five triggers, from x 2 to x 10.
        Host.Step(120);
        // The four levers store a key each, and ActivarReja stores none.
        foreach (var clave in new[] { "activaranimacion1", "activaranimacion3", "activaranimacion4", "activaranimacion5" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(clave));
        }
        Abiertas();
        var palanca3 = Object.FindObjectOfType<Palanca3>();
        // RejaSube has played twice and is disabled afterwards.
        Assert.Equal(2, palanca3.RejaSube.plays);
        Assert.False(palanca3.RejaSube.enabled);
        Assert.True(Object.FindObjectOfType<ActivarReja>().animarPuerta.GetBool("Puerta"));
        Assert.Equal(1, Object.FindObjectOfType<ActivarReja>().Activacion.plays);

        Host.Hold();
        SceneManager.LoadScene("Nivel");
        Host.Step(2);
        Abiertas();
        // After the reload the levers are pulled again from their stored keys. RejaSube plays only
        // once, and the gate's Puerta bool stays off.
        Assert.Equal(1, Object.FindObjectOfType<Palanca3>().RejaSube.plays);
        Assert.False(Object.FindObjectOfType<ActivarReja>().animarPuerta.GetBool("Puerta"));
    }

    // A lever's trigger with its own Animator, and an Engranaje with another.
    private static T Palanca<T>(float x) where T : MonoBehaviour, new()
    {
        var objeto = Nivel.Caja(typeof(T).Name, x, 0.5f, trigger: true);
        objeto.AddComponent<Animator>();
        var palanca = objeto.AddComponent<T>();
        var engranaje = new GameObject("Engranaje");
        engranaje.AddComponent<Animator>();
        // ActivarReja gets no Engranaje; instead its door and sound are wired up by the caller.
        if (!(palanca is ActivarReja)) Host.Set(palanca, "Engranaje", engranaje);
        return palanca;
    }

    // Each lever pulled (by the hero, or from what was saved) and its Engranaje turned.
    private static void Abiertas()
    {
        foreach (var palanca in new MonoBehaviour[] { Object.FindObjectOfType<Palanca>(), Object.FindObjectOfType<Palanca1>(), Object.FindObjectOfType<Palanca2>(), Object.FindObjectOfType<Palanca3>() })
        {
            Assert.True(palanca.GetComponent<Animator>().GetBool("PasoPuente"));
            // animarPuente is read by reflection because the array only knows its items as
            // MonoBehaviour.
            var engranaje = (Animator)palanca.GetType().GetField("animarPuente").GetValue(palanca);
            Assert.True(engranaje.GetBool(palanca is Palanca3 ? "AbreReja" : "Palanca"));
        }
    }

    [Fact]
    public void LosPeligrosEmpujanYElVenenoRecargaConUnaVidaMenos()
    {
        Host.AddScene("Nivel", () =>
        {
            Suelo();
            Heroe(0);
            // A blade sits at x -3 and poison at x 3.
            Nivel.Caja("Aspa", -3, 0.5f).AddComponent<AspaGigante>();
            Nivel.Caja("Veneno", 3, 0.5f).AddComponent<Veneno>();
        });
        SceneManager.LoadScene("Nivel");
        Host.Step();
        var primero = GameObject.FindGameObjectWithTag("Player");
        Host.Hold(KeyCode.D);
        while (GameObject.FindGameObjectWithTag("Player") == primero && Time.time < 2) Host.Step();
        Host.Hold();
        Host.Step(2);
        var heroe = GameObject.FindGameObjectWithTag("Player");
        // The reloaded hero has 2 lives and starts near the left again.
        Assert.Equal(2, heroe.GetComponent<Vidas>().vida);
        Assert.True(heroe.transform.position.x < 1);

        // Walking left into the blade costs another life and knocks the hero right at 5.
        Host.Hold(KeyCode.A);
        Host.Step(40);
        Assert.Equal(1, heroe.GetComponent<Vidas>().vida);
        Assert.Equal(5, heroe.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void LoQueCaeHiereSinEmpujarYLaFlechaVuelve()
    {
        Suelo();
        var heroe = Heroe(0);
        var vidas = heroe.GetComponent<Vidas>();
        // A drop falls above the hero, an arrow far away at x 20, and the lightning sits at x 3.
        Cae<Gota>(0, 4);
        var flecha = Cae<Flecha>(20, 6);
        Nivel.Caja("Rayo", 3, 0.5f, trigger: true).AddComponent<Rayo>();
        Host.Step(30);
        // After 30 steps the drop has cost a life without any knockback: the hero can still move
        // and stays at x 0.
        Assert.Equal(2, vidas.vida);
        Assert.True(heroe.GetComponent<PlayerMovimiento>().sePuedeMover);
        Assert.Equal(0, heroe.transform.position.x, 0.01f);
        // The arrow falls about 10 units per second: 6 − 10 × 0.6 = 0 after 30 steps.
        Assert.Equal(6 - 10 * 0.6f, flecha.transform.position.y, 0.3f);
        // It is back at 6 by step 101, below 0 by step 151 and at 6 again by step 201.
        Host.Step(71);
        Assert.Equal(6, flecha.transform.position.y, 0.3f);
        Host.Step(50);
        Assert.True(flecha.transform.position.y < 0);
        Host.Step(50);
        Assert.Equal(6, flecha.transform.position.y, 0.3f);

        Host.Hold(KeyCode.D);
        // Walking right into the lightning at x 3 costs a life.
        Host.Step(30);
        Assert.Equal(1, vidas.vida);
    }

    private static T Cae<T>(float x, float y) where T : MonoBehaviour, new()
    {
        // The Caja arguments here are x, y, width, height and trigger.
        var objeto = Nivel.Caja(typeof(T).Name, x, y, 0.5f, 0.5f, true);
        objeto.AddComponent<Rigidbody2D>();
        return objeto.AddComponent<T>();
    }

    [Fact]
    public void LaMinaSacaLosPinchosUnSegundo()
    {
        Suelo();
        Heroe(0);
        var objeto = Nivel.Caja("Mina", 0, 0.5f, trigger: true);
        var mina = objeto.AddComponent<Mina>();
        mina.clip1 = objeto.AddComponent<AudioSource>();
        mina.pincho = new GameObject("Pincho");
        mina.pincho.SetActive(false);
        // Nothing shows after 45 steps. By 55 steps the spike is out, the mine's collider is off
        // and its sound has played once.
        Host.Step(45);
        Assert.False(mina.pincho.active);
        Host.Step(10);
        Assert.True(mina.pincho.active);
        Assert.False(mina.boxCollider.enabled);
        Assert.Equal(1, mina.clip1.plays);
        // Fifty steps later the spike is hidden again and the collider is back on.
        Host.Step(50);
        Assert.False(mina.pincho.active);
        Assert.True(mina.boxCollider.enabled);
    }

    [Fact]
    public void ElPuenteDeMaderaCaeYVuelve()
    {
        Suelo();
        // The hero starts at y 3, above the bridge, which is 0.5 tall and centred at y 2, so its
        // top is at 2.25. The hero rests at 2.75 because it is half a unit tall.
        var heroe = Heroe(0, 3);
        var objeto = Nivel.Caja("Puente", 0, 2, 3, 0.5f);
        var animator = objeto.AddComponent<Animator>();
        var puente = objeto.AddComponent<PuenteMadera>();
        puente.clip1 = objeto.AddComponent<AudioSource>();
        Host.Set(puente, "p2", new AudioClip());
        Host.Step(20);
        Assert.Equal(2.75f, heroe.transform.position.y, 0.01f);
        Assert.True(animator.GetBool("actPuente"));
        // Standing on the bridge sets actPuente, and the bridge sound has played twice by step 20.
        Assert.Equal(2, puente.clip1.plays);
        // By step 100 the bridge is destroyed and its collider is off. By step 140 the hero has
        // dropped to the ground at 0.5.
        Host.Step(80);
        Assert.True(animator.GetBool("actDestruir"));
        Assert.False(objeto.GetComponent<BoxCollider2D>().enabled);
        Host.Step(40);
        Assert.Equal(0.5f, heroe.transform.position.y, 0.01f);
        // About 120 steps later the collider is back on, actQuieto is set and actDestruir is
        // cleared.
        Host.Step(120);
        Assert.True(objeto.GetComponent<BoxCollider2D>().enabled);
        Assert.True(animator.GetBool("actQuieto"));
        Assert.False(animator.GetBool("actDestruir"));
    }

    [Fact]
    public void LaPlataformaLlevaAlHeroeYLoSuelta()
    {
        // The ground lies far below, at y -10, so a hero that steps off the platform keeps
        // falling.
        Nivel.Caja("Suelo", 0, -10, 100, 1);
        var heroe = Heroe(0, 2);
        var plataforma = Nivel.Caja("Plataforma", 0, 1, 3, 0.5f).AddComponent<PuenteMueve>();
        plataforma.quietoTiempoEspera = 0.5f;
        // The platform moves between waypoints at x 0 and x 4 and pauses 0.5 s at each.
        plataforma.movimientoPosicion = new[] { new GameObject("A").transform, new GameObject("B").transform };
        plataforma.movimientoPosicion[0].position = new Vector2(0, 1);
        plataforma.movimientoPosicion[1].position = new Vector2(4, 1);
        // After 75 steps (1.5 s) it has waited 0.5 s and moved for 1 s to x 2, a speed of 2 units
        // per second. The hero rides it as a child and is also at x 2.
        Host.Step(75);
        Assert.Equal(plataforma.transform, heroe.transform.parent);
        Assert.Equal(2, plataforma.transform.position.x, 0.1f);
        Assert.Equal(2, heroe.transform.position.x, 0.1f);
        // At 5.2 s in all, it has reached 4 at 2.5 s, waited until 3.0 s and come back to 0 by 5.0
        // s, taking the hero with it.
        Host.Step(185);
        Assert.Equal(0, plataforma.transform.position.x, 0.1f);
        Assert.Equal(0, heroe.transform.position.x, 0.1f);

        // Walking left off the platform unparents the hero, which falls below y 1.
        Host.Hold(KeyCode.A);
        Host.Step(40);
        Assert.Null(heroe.transform.parent);
        Assert.True(heroe.transform.position.y < 1);
    }

    [Fact]
    public void ConSSeBajaPorLaPlataforma()
    {
        var efecto = new GameObject("Plataforma").AddComponent<PlatformEffector2D>();
        efecto.gameObject.AddComponent<PuenteDireccion>();
        // Holding S for 3 steps sets the effector's rotational offset to 180. Adding W resets it
        // to 0, and releasing every key does the same.
        Host.Hold(KeyCode.S);
        Host.Step(3);
        Assert.Equal(180, efecto.rotationalOffset);
        Host.Hold(KeyCode.S, KeyCode.W);
        Host.Step();
        Assert.Equal(0, efecto.rotationalOffset);
        Host.Hold(KeyCode.S);
        Host.Step(3);
        Assert.Equal(180, efecto.rotationalOffset);
        Host.Hold();
        Host.Step();
        Assert.Equal(0, efecto.rotationalOffset);
    }
}
