/*
 * Checks the hero's running, jumping, lives, sword, pick-ups, save points, camera and scene exits
 * by holding D, A, W and L and stepping frames. Several tests register a scene builder with
 * Host.AddScene and load it twice through SceneManager. The second load starts from freshly built
 * objects, so anything carried over has to come from stored values such as PlayerPrefs, which the
 * tests read back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HeroeTests : Prueba
{
    [Fact]
    public void CorreSaltaYVuelveAlSuelo()
    {
        Suelo();
        var heroe = Heroe(0);
        var movimiento = heroe.GetComponent<PlayerMovimiento>();
        Host.Hold(KeyCode.D);
        // The first 10 steps let the hero get up to speed. The next 50 steps (1 s) move it 5.5
        // units, so it runs at 5.5 units per second.
        Host.Step(10);
        float x = heroe.transform.position.x;
        Host.Step(50);
        Assert.Equal(x + 5.5f, heroe.transform.position.x, 0.01f);
        Assert.Equal(0.5f, heroe.transform.position.y, 0.01f);
        Assert.True(movimiento.enSuelo);

        Host.Hold(KeyCode.W);
        // Ten steps of W lift the hero above y 1 and set Salto. One hundred steps after release,
        // it is back on the ground at 0.5.
        Host.Step(10);
        Assert.True(heroe.transform.position.y > 1);
        Assert.True(heroe.GetComponent<Animator>().GetBool("Salto"));
        Host.Hold();
        Host.Step(100);
        Assert.Equal(0.5f, heroe.transform.position.y, 0.01f);
        Assert.True(movimiento.enSuelo);
    }

    [Fact]
    public void DañoQuitaUnaVidaLaGuardaYLaInmunidadIgnoraElSegundo()
    {
        Suelo();
        var vidas = Heroe(0).GetComponent<Vidas>();
        Host.Step();
        vidas.Daño();
        // The second Daño, one step after the first, falls within the immunity time. Only one life
        // is lost: hearts 0 and 1 stay on, heart 2 turns off, and 2 is saved under vida.
        Host.Step();
        vidas.Daño();
        Assert.Equal(2, vidas.vida);
        Assert.True(vidas.corazones[1].active);
        Assert.False(vidas.corazones[2].active);
        Assert.Equal(2, PlayerPrefs.GetInt("vida"));

        // A new hero reads the saved 2 instead of starting with 3.
        var otro = Heroe(5).GetComponent<Vidas>();
        Host.Step();
        Assert.Equal(2, otro.vida);
    }

    [Fact]
    public void BotasSeTomanUnaVezYDanElDobleSalto()
    {
        Host.AddScene("Nivel", () =>
        {
            Suelo();
            Heroe(0);
            var objeto = Nivel.Caja("Botas", 3, 0.5f, trigger: true);
            objeto.AddComponent<SpriteRenderer>();
            objeto.AddComponent<Botas>().recoje = objeto.AddComponent<AudioSource>();
        });
        SceneManager.LoadScene("Nivel");
        Host.Step(2);
        var heroe = GameObject.FindGameObjectWithTag("Player");
        var botas = Object.FindObjectOfType<Botas>();
        // The air-jump particles are wired into the private particulas2 field by name.
        var dobleSalto = heroe.AddComponent<ParticleSystem>();
        Host.Set(heroe.GetComponent<PlayerMovimiento>(), "particulas2", dobleSalto);
        // Without boots, the air press adds no height and plays no particles. This peak is the
        // baseline.
        float sinBotas = Saltos(heroe);
        Assert.Equal(0, dobleSalto.plays);

        // Forty steps right cross the boots at x 3, and forty steps left bring the hero back.
        Host.Hold(KeyCode.D);
        Host.Step(40);
        Host.Hold(KeyCode.A);
        Host.Step(40);
        Assert.Equal(1, botas.tieneBotas);
        Assert.Equal(1, botas.recoje.plays);
        Assert.False(botas.imagen.enabled);
        Assert.False(botas.box.enabled);
        // With boots, the second press lifts the peak more than one unit higher and plays the
        // particles once.
        Assert.True(Saltos(heroe) > sinBotas + 1);
        Assert.Equal(1, dobleSalto.plays);

        // After a reload, the boots stay hidden and lose their collider, since having taken them
        // is stored.
        SceneManager.LoadScene("Nivel");
        Host.Step(2);
        botas = Object.FindObjectOfType<Botas>();
        Assert.False(botas.imagen.enabled);
        Assert.False(botas.box.enabled);
    }

    // A ground jump, then W again in the air; gives the highest y reached.
    private static float Saltos(GameObject heroe)
    {
        Host.Hold(KeyCode.W);
        Host.Step(5);
        Host.Hold();
        // Releasing for two steps makes the second W a new press rather than a continued hold.
        Host.Step(2);
        Host.Hold(KeyCode.W);
        Host.Step(5);
        Host.Hold();
        float cima = heroe.transform.position.y;
        // 150 steps (3 s) cover the rest of both jumps and the landing.
        for (int n = 0; n < 150; n++)
        {
            Host.Step();
            cima = System.Math.Max(cima, heroe.transform.position.y);
        }
        return cima;
    }

    [Fact]
    public void LaEspadaGolpeaYElHeroeAtacaHaciaDondeCorre()
    {
        Suelo();
        var heroe = Heroe(0);
        var enemigo = Nivel.Caja("Enemigo", 1.5f, 0.5f);
        enemigo.tag = "Enemigo";
        enemigo.AddComponent<SpriteRenderer>();
        var vida = enemigo.AddComponent<VIdaEnemigo>();
        vida.vida = 3;
        // The sword comes with the hero that Heroe builds and is found in the scene.
        var espada = Object.FindObjectOfType<Espada1>();
        var filo = espada.GetComponent<CapsuleCollider2D>();
        Host.Step(5);
        Host.Hold(KeyCode.L);
        // One step of L turns the blade collider on and plays the sword's and the hero's attack
        // states.
        Host.Step();
        Assert.True(filo.enabled);
        Assert.Equal("AEspadaAtaque", espada.animator.playedState);
        Assert.Equal("QuioteAtaque", heroe.GetComponent<Animator>().playedState);
        // Five steps later the blade is off and the enemy has gone from 3 lives to 2.
        Host.Step(5);
        Assert.False(filo.enabled);
        Assert.Equal(2, vida.vida);

        // Turning left for one step first makes the next attack, with A still held, play the
        // left-facing state.
        Host.Hold(KeyCode.A);
        Host.Step();
        Host.Hold(KeyCode.A, KeyCode.L);
        Host.Step();
        Assert.Equal("QuijoteAtaqueIzquierda", heroe.GetComponent<Animator>().playedState);
    }

    [Fact]
    public void UnGolpeEmpujaYQuitaElControlPorUnTiempo()
    {
        Suelo();
        var heroe = Heroe(0);
        var movimiento = heroe.GetComponent<PlayerMovimiento>();
        Nivel.Caja("Cuchilla", 3, 0.5f).AddComponent<Cuchilla>();
        Host.Hold(KeyCode.D);
        // Running right for 25 steps reaches the blade at x 3 and costs a life.
        Host.Step(25);
        Assert.Equal(2, heroe.GetComponent<Vidas>().vida);
        float x = heroe.transform.position.x;
        Host.Step(10);
        // Within 10 steps the hero is pushed back more than 0.5 units, and control is taken away.
        Assert.True(heroe.transform.position.x < x - 0.5f);
        Assert.False(movimiento.sePuedeMover);
        // Control returns within 45 more steps. D is still held, so the hero moves right again.
        Host.Step(45);
        Assert.True(movimiento.sePuedeMover);
        x = heroe.transform.position.x;
        Host.Step(5);
        Assert.True(heroe.transform.position.x > x);
    }

    [Fact]
    public void SinVidasElHeroeMuereYNoSeMueve()
    {
        // The stored life count is 1, so the first Daño kills the hero.
        PlayerPrefs.SetInt("vida", 1);
        Suelo();
        var heroe = Heroe(0);
        Host.Step();
        heroe.GetComponent<Vidas>().Daño();
        Host.Hold(KeyCode.D);
        Host.Step(100);
        Assert.True(heroe.GetComponent<Animator>().GetBool("Muere"));
        Assert.True(heroe.GetComponent<PlayerMovimiento>().inmune);
        // Although D is held for 100 steps, the dead hero stays at x 0 and stays immune.
        Assert.Equal(0, heroe.transform.position.x, 0.01f);
        Assert.False(heroe.GetComponent<Vidas>().corazones[0].active);
    }

    [Fact]
    public void ElPuntoDeGuardadoDevuelveAlHeroeAlCargar()
    {
        Host.AddScene("Nivel", () =>
        {
            Suelo();
            Heroe(0);
            // The checkpoint is a trigger at x 3, which 40 steps of walking right reach.
            var punto = Nivel.Caja("CheckPoint", 3, 0.5f, trigger: true);
            punto.AddComponent<Animator>();
            var guardar = punto.AddComponent<Guardar>();
            guardar.PuntoGuardado1 = punto;
            guardar.PuntoGuardado2 = new GameObject("Otro");
            guardar.recoje = punto.AddComponent<AudioSource>();
            Host.Set(guardar, "particulas", punto.AddComponent<ParticleSystem>());
        });
        SceneManager.LoadScene("Nivel");
        Host.Step();
        Host.Hold(KeyCode.D);
        Host.Step(40);
        var guardado = Object.FindObjectOfType<Guardar>();
        Assert.Equal(2, guardado.a);
        Assert.True(guardado.GetComponent<Animator>().GetBool("Abre"));
        Assert.Equal(1, guardado.recoje.plays);
        // Reaching it stores 2 under nivel.
        Assert.Equal(2, PlayerPrefs.GetInt("nivel"));

        Host.Hold();
        SceneManager.LoadScene("Nivel");
        Host.Step(2);
        // After a reload the hero starts at the checkpoint's x of 3, and the a field reads 2
        // again.
        Assert.Equal(3, GameObject.FindGameObjectWithTag("Player").transform.position.x, 0.01f);
        Assert.Equal(2, Object.FindObjectOfType<Guardar>().a);
    }

    [Fact]
    public void LaPocimaDevuelveUnaVidaHastaTres()
    {
        // The hero starts with 2 of 3 lives, and potions sit at x 2 and x 5, both within 60 steps
        // of walking.
        PlayerPrefs.SetInt("vida", 2);
        Suelo();
        var vidas = Heroe(0).GetComponent<Vidas>();
        var pocimas = new[] { Pocima(2), Pocima(5) };
        Host.Hold(KeyCode.D);
        Host.Step(60);
        // The first potion raises lives to 3. The second cannot go past 3, yet it is still used
        // up: hidden, collider off, sound and particles played once.
        Assert.Equal(3, vidas.vida);
        Assert.Equal(3, PlayerPrefs.GetInt("vida"));
        Assert.True(vidas.corazones[2].active);
        foreach (var pocima in pocimas)
        {
            Assert.False(pocima.GetComponent<BoxCollider2D>().enabled);
            Assert.False(pocima.GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(1, pocima.recoje.plays);
            Assert.Equal(1, pocima.GetComponent<ParticleSystem>().plays);
        }
    }

    private static Pocima Pocima(float x)
    {
        var objeto = Nivel.Caja("Pocima", x, 0.5f, trigger: true);
        objeto.AddComponent<SpriteRenderer>();
        var pocima = objeto.AddComponent<Pocima>();
        pocima.recoje = objeto.AddComponent<AudioSource>();
        Host.Set(pocima, "particulas", objeto.AddComponent<ParticleSystem>());
        return pocima;
    }

    [Fact]
    public void LaCamaraSigueLaXDelHeroe()
    {
        Suelo();
        var heroe = Heroe(0);
        var camara = new GameObject("Camara");
        // The camera starts at y 1 and z -10. While the hero runs and jumps, only its x follows,
        // within 0.2.
        camara.transform.position = new Vector3(0, 1, -10);
        camara.AddComponent<Camara>().Player = heroe;
        Host.Hold(KeyCode.D, KeyCode.W);
        Host.Step(20);
        Assert.Equal(heroe.transform.position.x, camara.transform.position.x, 0.2f);
        Assert.True(heroe.transform.position.x > 1);
        Assert.Equal(1, camara.transform.position.y);
        Assert.Equal(-10, camara.transform.position.z);
    }

    [Fact]
    public void LaSalidaCargaLaEscenaConElHeroeEnSuPosicion()
    {
        Host.AddScene("A", () =>
        {
            Suelo();
            Heroe(0);
            // The exit trigger at x 3 loads scene B. The hero is to appear at playerPosicion, and
            // nuevaPosicion is set to the inherited inicio.
            var salida = Nivel.Caja("Salida", 3, 0.5f, trigger: true).AddComponent<CambioEscena>();
            salida.cargarEscena = "B";
            salida.playerPosicion = new Vector2(-7, 0.5f);
            salida.nuevaPosicion = inicio;
        });
        Host.AddScene("B", () =>
        {
            Suelo();
            // Scene B builds its hero at inicio, the same value the exit was given.
            Nivel.Heroe(inicio);
        });
        SceneManager.LoadScene("A");
        Host.Hold(KeyCode.D);
        while (SceneManager.GetActiveScene().name != "B" && Time.time < 2) Host.Step();
        Assert.Equal("B", SceneManager.GetActiveScene().name);
        // One more step lets the new hero be placed at x -7.
        Host.Step();
        Assert.Equal(-7, GameObject.FindGameObjectWithTag("Player").transform.position.x, 0.1f);
    }
}
