/*
 * Runs enemy, boss and spawner scripts frame by frame and checks what they do to the hero, to each
 * other and to tagged objects in the scene. Each test builds its scene from boxes made by
 * Nivel.Caja and sets references directly or by field name through Host.Set. It then advances time
 * with Host.Step, while keys passed to Host.Hold stay held until Hold is called again, and an
 * empty call releases them. Sword hits come from Espadazo, which only lands when the hero already
 * stands next to the target.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that need the hero to stand or walk call Suelo before Heroe, so that the hero has ground
/// under it.
/// </summary>
public class EnemigosTests : Prueba
{
    // An enemy tagged Enemigo with its life, its script, and the sound and particles of a hit.
    private static T Enemigo<T>(float x, int vida, string golpe) where T : MonoBehaviour, new()
    {
        // Enemies sit at height 0.5, the same height the tests give the hero, so a swing or a walk
        // meets them.
        var objeto = Nivel.Caja(typeof(T).Name, x, 0.5f);
        objeto.tag = "Enemigo";
        objeto.AddComponent<SpriteRenderer>();
        var script = objeto.AddComponent<T>();
        // golpe is the name of the script's own sound field, such as golpeJinete, which the rider
        // test later reads back directly, so the string has to match that field.
        Host.Set(script, golpe, objeto.AddComponent<AudioSource>());
        Host.Set(script, "particulas", objeto.AddComponent<ParticleSystem>());
        var vidas = objeto.AddComponent<VIdaEnemigo>();
        vidas.vida = vida;
        // A tiempoDestruir of 1 lets a dead enemy linger for 50 steps before it goes, which the
        // hit test waits out.
        vidas.tiempoDestruir = 1;
        return script;
    }

    /// <summary>
    /// Builds patrol waypoints at height 0.5, in the order given. One point at the enemy's own x
    /// gives it nowhere else to walk.
    /// </summary>
    private static Transform[] Puntos(params float[] xs) =>
        xs.Select(x => { var punto = new GameObject("Punto"); punto.transform.position = new Vector2(x, 0.5f); return punto.transform; }).ToArray();

    private static GameObject Prefab(string tag)
    {
        // The tag equals the name, so spawned copies can be counted with Cuantos and found with
        // FindGameObjectWithTag.
        var prefab = new GameObject(tag) { tag = tag };
        return Host.Prefab(prefab);
    }

    private static void Espadazo()
    {
        // L is held for exactly one step so that one attack starts. The sword test shows the blade
        // on after that step and off five steps later, so the six released steps cover the whole
        // swing.
        Host.Hold(KeyCode.L);
        Host.Step();
        Host.Hold();
        Host.Step(6);
    }

    private static CantidadEnemigos Plataforma()
    {
        // Placed at (50, 50), away from the ground-level action, with its collider and renderer
        // off, so any later enabled state comes from CantidadEnemigos counting deaths.
        var objeto = Nivel.Caja("Plataforma", 50, 50);
        objeto.tag = "PlataformaM";
        objeto.GetComponent<BoxCollider2D>().enabled = false;
        objeto.AddComponent<SpriteRenderer>().enabled = false;
        return objeto.AddComponent<CantidadEnemigos>();
    }

    /// <summary>
    /// Destroyed copies drop out of this count, which the fireball test relies on to see a ball
    /// removed.
    /// </summary>
    private static int Cuantos(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void ElZombiePatrullaSeGiraYHiereAlTocar()
    {
        Suelo();
        var heroe = Heroe(3);
        var zombie = Enemigo<Zombie>(0, 3, "golpeZombie");
        zombie.spriteRenderer = zombie.GetComponent<SpriteRenderer>();
        zombie.quietoTiempoEspera = 0.5f;
        // Starting at 0 between waypoints at -2 and 2, the zombie heads left first. After 30 steps
        // it is at -1.2 with flipX on, so it walks 2 units per second.
        zombie.movimientoPosicion = Puntos(-2, 2);
        Host.Step(30);
        Assert.Equal(-1.2f, zombie.transform.position.x, 0.1f);
        Assert.True(zombie.spriteRenderer.flipX);
        // It reaches -2 at about 1.0 s and waits until 1.5 s. By step 130 (2.6 s) it has walked
        // back to about 0.2, inside the 0.3 tolerance, and faces right.
        Host.Step(100);
        Assert.Equal(0.3f, zombie.transform.position.x, 0.3f);
        Assert.False(zombie.spriteRenderer.flipX);
        // Walking right, it touches the hero at x 3. The hero loses one life (3 to 2) and is
        // knocked right at 5, away from the zombie on its left.
        Host.Step(50);
        Assert.Equal(2, heroe.GetComponent<Vidas>().vida);
        Assert.Equal(5, heroe.GetComponent<Rigidbody2D>().velocity.x);
        Host.Step(130);
        // It reaches 2 at about 3.5 s, pauses until 4.0 s and walks 4 units back to -2 by 6.0 s.
        // At 6.2 s it is still waiting there.
        Assert.Equal(-2, zombie.transform.position.x, 0.1f);
    }

    [Fact]
    public void CadaGolpeQuitaUnaVidaYAvisaAlEnemigoHastaQueMuere()
    {
        Suelo();
        var heroe = Heroe(0);
        // All three enemies overlap at x 1.5, next to the hero at 0, so one swing hits every one
        // of them.
        var zombie = Enemigo<Zombie>(1.5f, 2, "golpeZombie");
        zombie.movimientoPosicion = Puntos(1.5f);
        var mago = Enemigo<Mago>(1.5f, 5, "golpeMago");
        mago.PlayerMovimiento = heroe;
        mago.transform.localScale = new Vector3(-.32f, .32f, 1);
        mago.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
        var gigante = Enemigo<Gigante>(1.5f, 5, "golpeGitante");
        gigante.gameObject.AddComponent<Animator>();
        gigante.PlayerMovimiento = heroe;
        // Five steps pass before the first swing.
        Host.Step(5);
        Espadazo();
        foreach (var enemigo in new MonoBehaviour[] { zombie, mago, gigante })
        {
            // Each swing takes one life: the zombie goes from 2 to 1, the others from 5 to 4. Each
            // hit plays that enemy's sound and particles exactly once.
            Assert.Equal(enemigo == zombie ? 1 : 4, enemigo.GetComponent<VIdaEnemigo>().vida);
            Assert.Equal(1, enemigo.GetComponent<AudioSource>().plays);
            Assert.Equal(1, enemigo.GetComponent<ParticleSystem>().plays);
        }
        Assert.True(zombie.GetComponent<SpriteRenderer>().enabled);
        // The second swing takes the zombie to 0 lives. It is hidden and its collider is off, but
        // the object survives until tiempoDestruir has passed.
        Espadazo();
        Assert.False(zombie.GetComponent<SpriteRenderer>().enabled);
        Assert.False(zombie.GetComponent<BoxCollider2D>().enabled);
        Assert.True(zombie);
        Host.Step(50);
        // Assert.True on a component relies on UnityEngine.Object's bool conversion, which turns
        // false once the object is destroyed.
        Assert.False(zombie);
        Assert.True(mago);
    }

    [Fact]
    public void ElMagoDisparaCadaDosSegundosYHiereAlTocar()
    {
        Suelo();
        var heroe = Heroe(0);
        var vidas = heroe.GetComponent<Vidas>();
        // The mago stands 6 units to the right of the hero.
        var mago = Enemigo<Mago>(6, 5, "golpeMago");
        mago.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
        mago.transform.localScale = new Vector3(-.32f, .32f, 1);
        mago.PlayerMovimiento = heroe;
        var bola = Prefab("Bola");
        // The ball prefab has no gravity, is a trigger and moves at speed 5.
        bola.AddComponent<Rigidbody2D>().gravityScale = 0;
        bola.AddComponent<BoxCollider2D>().isTrigger = true;
        bola.AddComponent<BolaFuegoScript>().Velocidad = 5;
        mago.BolaFuegoPrefab = bola;

        // Fifty steps of walking right bring the hero into the mago. It loses one life and is
        // knocked left at -5, while the mago's x scale stays at -0.32.
        Host.Hold(KeyCode.D);
        Host.Step(50);
        Assert.Equal(2, vidas.vida);
        Assert.Equal(-5, heroe.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-0.32f, mago.transform.localScale.x);
        Host.Hold();
        // After 100 steps (2 s) no ball exists yet. Two steps later the first one appears near x
        // 5.9, just left of the mago at 6.
        Host.Step(50);
        Assert.Equal(0, Cuantos("Bola"));
        Host.Step(2);
        var disparo = GameObject.FindGameObjectWithTag("Bola");
        Assert.Equal(5.9f, disparo.transform.position.x, 0.1f);
        Host.Step(10);
        // Ten steps at speed 5 move the ball one unit left, so one step is 0.02 s, or 50 steps per
        // second.
        Assert.Equal(5.9f - 5 * 0.2f, disparo.transform.position.x, 0.1f);
        // Seventy more steps let the ball reach the hero and take a second life. The ball gives no
        // knockback, so the hero's x velocity is 0.
        Host.Step(70);
        Assert.Equal(1, vidas.vida);
        Assert.Equal(0, heroe.GetComponent<Rigidbody2D>().velocity.x);
        // The first ball still exists after hitting the hero. A second one appears between steps
        // 197 and 202, about 100 steps (2 s) after the first.
        Host.Step(15);
        Assert.Equal(1, Cuantos("Bola"));
        Host.Step(5);
        Assert.Equal(2, Cuantos("Bola"));
        // The DestruyeBola message removes only the first ball, within one step.
        disparo.SendMessage("DestruyeBola");
        Host.Step();
        Assert.Equal(1, Cuantos("Bola"));
    }

    [Fact]
    public void ElMurcielagoSueltaBolasSobreElHeroeCadaTresSegundos()
    {
        // This test uses no ground and no Heroe helper, only a positioned object that the bat
        // watches.
        var heroe = new GameObject("Heroe");
        heroe.transform.position = new Vector2(-3, 0.5f);
        var murcielago = new GameObject("Murcielago").AddComponent<Murcielago>();
        murcielago.transform.position = new Vector2(0, 4);
        murcielago.PlayerMovimiento = heroe;
        murcielago.BolaFuegoPrefab = Prefab("Bola");
        // Three units to the side, the hero triggers no drop in 4 s.
        Host.Step(200);
        Assert.Equal(0, Cuantos("Bola"));
        heroe.transform.position = new Vector2(-0.5f, 0.5f);
        Host.Step();
        // Once the hero is at -0.5, one step is enough: the bat's x scale becomes -0.2 and a ball
        // appears at (-0.1, 4), beside the bat at x 0.
        Assert.Equal(-0.2f, murcielago.transform.localScale.x);
        var bola = GameObject.FindGameObjectWithTag("Bola");
        Assert.Equal(-0.1f, bola.transform.position.x, 0.01f);
        Assert.Equal(4, bola.transform.position.y, 0.01f);
        // Still one ball after 145 steps and two after 155, so the next drop comes about 150 steps
        // (3 s) later.
        Host.Step(145);
        Assert.Equal(1, Cuantos("Bola"));
        Host.Step(10);
        Assert.Equal(2, Cuantos("Bola"));
    }

    [Fact]
    public void ElGiganteAtacaCercaYHiereAlTocar()
    {
        Suelo();
        var heroe = Heroe(3);
        var gigante = Enemigo<Gigante>(0, 5, "golpeGitante");
        var animator = gigante.gameObject.AddComponent<Animator>();
        gigante.PlayerMovimiento = heroe;
        // Two seconds near him: one whole attack; the next starts only then, and is checked below.
        Host.Step(100);
        // Twenty steps carry the hero past x 4, to the giant's right, and the giant's x scale
        // becomes 1.
        Host.Hold(KeyCode.D);
        Host.Step(20);
        Assert.Equal(1, gigante.transform.localScale.x);
        Assert.True(heroe.transform.position.x > 4);
        Host.Hold();
        // Ataque is still off 10 steps after the hero stops. It is set within the next 30 steps
        // and cleared again within 70 more.
        Host.Step(10);
        Assert.False(animator.GetBool("Ataque"));
        Host.Step(30);
        Assert.True(animator.GetBool("Ataque"));
        Host.Step(70);
        Assert.False(animator.GetBool("Ataque"));

        // Walking left back into the giant costs a life and knocks the hero right at 5.
        Host.Hold(KeyCode.A);
        Host.Step(60);
        Assert.Equal(2, heroe.GetComponent<Vidas>().vida);
        Assert.Equal(5, heroe.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void ElJineteSeAceleraYLanzaSegunLaVidaQueLeQueda()
    {
        Suelo();
        var plataforma = Plataforma();
        var heroe = Heroe(0);
        var jinete = Enemigo<Jinete>(1.5f, 16, "golpeJinete");
        var animator = jinete.gameObject.AddComponent<Animator>();
        var vidas = jinete.GetComponent<VIdaEnemigo>();
        // Waypoints at 1.5 and 30 give the rider a long run to the right once it starts moving.
        jinete.movimientoPosicion = Puntos(1.5f, 30);
        jinete.quietoTiempoEspera = 0.5f;
        jinete.jugador = heroe.transform;
        Host.Set(jinete, "habilidad", Prefab("Habilidad"));
        Host.Set(jinete, "offsetY", 5f);
        Host.Step(5);
        // One swing takes the rider from 16 to 15 lives, plays golpeJinete once and leaves
        // velocidad at 2.
        Espadazo();
        Assert.Equal(15, vidas.vida);
        Assert.Equal(1, jinete.golpeJinete.plays);
        Assert.Equal(2, jinete.velocidad);

        // MuereEnemigo is called directly, with no swing, to re-run the rider's life-dependent
        // logic. From 15 lives, velocidad becomes 12.
        vidas.MuereEnemigo();
        Assert.Equal(12, jinete.velocidad);
        vidas.vida = 11;
        vidas.MuereEnemigo();
        // With vida at 11, the first call spawns nothing within 40 steps.
        Host.Step(40);
        Assert.Equal(0, Cuantos("Habilidad"));
        // A second call at this life drops Habilidad objects: one after 10 steps, then two more
        // every 10 steps, five in all.
        vidas.MuereEnemigo();
        var caidas = new List<int>();
        for (int n = 0; n < 3; n++)
        {
            Host.Step(10);
            caidas.Add(Cuantos("Habilidad"));
        }
        Assert.Equal(new[] { 1, 3, 5 }, caidas);
        var xs = GameObject.FindGameObjectsWithTag("Habilidad").Select(h => h.transform.position.x).OrderBy(x => x);
        // Relative to the hero, the five land at offsets -4, -2, 0, 2 and 4. Each sits at y 5.5,
        // which is the hero's 0.5 plus offsetY 5.
        Assert.Equal(new[] { -4f, -2f, 0f, 2f, 4f }, xs.Select(x => heroe.transform.position.x + (float)System.Math.Round(x - heroe.transform.position.x)));
        Assert.All(GameObject.FindGameObjectsWithTag("Habilidad"), h => Assert.Equal(5.5f, h.transform.position.y, 0.01f));
        // With vida at 6, the first call gives velocidad 12 and the second gives 15.
        vidas.vida = 6;
        vidas.MuereEnemigo();
        Assert.Equal(12, jinete.velocidad);
        vidas.MuereEnemigo();
        Assert.Equal(15, jinete.velocidad);

        // Thirty steps later the rider has its x scale at 1, CaballoAccion set and has moved right
        // of 1.5, while the platform's bx stays off.
        Host.Step(30);
        Assert.Equal(1, jinete.transform.localScale.x);
        Assert.True(animator.GetBool("CaballoAccion"));
        Assert.True(jinete.transform.position.x > 1.5f);
        Assert.False(plataforma.bx.enabled);
        // From vida 1, a single call turns the platform's bx on at once.
        vidas.vida = 1;
        vidas.MuereEnemigo();
        Assert.True(plataforma.bx.enabled);
    }

    private static Molino Molino(float x)
    {
        var objeto = Nivel.Caja("Molino", x, 0.5f);
        objeto.tag = "Molino";
        var animator = objeto.AddComponent<Animator>();
        var molino = objeto.AddComponent<Molino>();
        // Two separate sources are used, one for a hit and one for destruction.
        molino.golpeMolino = objeto.AddComponent<AudioSource>();
        molino.MolinoDestruido = objeto.AddComponent<AudioSource>();
        Host.Set(molino, "particulas", objeto.AddComponent<ParticleSystem>());
        return molino;
    }

    [Fact]
    public void ElMolinoLanzaAspasYCaeConVeinteGolpes()
    {
        Suelo();
        var plataforma = Plataforma();
        var heroe = Heroe(0);
        var molino = Molino(1.5f);
        var animator = molino.GetComponent<Animator>();
        Host.Step(5);
        Espadazo();
        Assert.Equal(1, molino.golpeMolino.plays);
        Assert.Equal(1, molino.GetComponent<ParticleSystem>().plays);

        // The state behaviour is created directly, and OnStateEnter is called with an empty
        // AnimatorStateInfo and layer 0 instead of through an animator transition.
        var aspas = new LanzaAspas();
        Host.Set(aspas, "habilidad", Prefab("Habilidad"));
        Host.Set(aspas, "offsetY", 4f);
        aspas.OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Host.Step();
        // With the hero to its left, the molino ends up rotated to a y angle of 180.
        Assert.Equal(180, molino.transform.eulerAngles.y);
        var aspa = GameObject.FindGameObjectWithTag("Habilidad");
        // The blade spawns above the hero: at the hero's x, and at the hero's y plus offsetY 4.
        Assert.Equal(heroe.transform.position.x, aspa.transform.position.x, 0.01f);
        Assert.Equal(heroe.transform.position.y + 4, aspa.transform.position.y, 0.01f);

        // The swing already counted as one hit, so 18 direct hits make 19 and it still stands. The
        // 20th sets Destruido.
        for (int n = 0; n < 18; n++) molino.DañoMolino();
        Assert.False(animator.GetBool("Destruido"));
        molino.DañoMolino();
        Assert.True(animator.GetBool("Destruido"));
        // Its collider goes off and the platform's sp turns on, since this molino is the only one
        // counted here.
        Assert.False(molino.GetComponent<BoxCollider2D>().enabled);
        Assert.True(plataforma.sp.enabled);
        // The molino still exists after 99 steps and is gone after 101, about 2 s.
        Host.Step(99);
        Assert.True(molino);
        Host.Step(2);
        Assert.False(molino);
    }

    [Fact]
    public void ElDragonHiereAlTocarYMuereConSuDialogo()
    {
        Suelo();
        var heroe = Heroe(0);
        var objeto = new GameObject("Dragon") { tag = "Dragon" };
        objeto.transform.position = new Vector2(1.5f, 0.5f);
        objeto.AddComponent<PolygonCollider2D>();
        var dragon = objeto.AddComponent<Dragon>();
        // The dragon starts with 2 lives, so the swing plus one direct DañoDragon call kill it.
        dragon.vidas = 2;
        dragon.golpeDragon = objeto.AddComponent<AudioSource>();
        dragon.Fuego = objeto.AddComponent<AudioSource>();
        dragon.Choque = objeto.AddComponent<AudioSource>();
        var dialogo = new GameObject("Dialogo");
        dialogo.SetActive(false);
        Host.Set(dragon, "Dialogo", dialogo);
        Host.Set(dragon, "particulas", objeto.AddComponent<ParticleSystem>());
        Host.Step(5);
        Espadazo();
        Assert.Equal(1, dragon.vidas);
        Assert.Equal(1, dragon.golpeDragon.plays);
        // These are sent as messages, the way animation events would call them, and each sound
        // plays once.
        objeto.SendMessage("SonidoFuego");
        objeto.SendMessage("SonidoChoque");
        Assert.Equal(1, dragon.Fuego.plays);
        Assert.Equal(1, dragon.Choque.plays);

        // Ten steps of walking right into the dragon at 1.5 cost a life and knock the hero left at
        // -5.
        Host.Hold(KeyCode.D);
        Host.Step(10);
        Assert.Equal(2, heroe.GetComponent<Vidas>().vida);
        Assert.Equal(-5, heroe.GetComponent<Rigidbody2D>().velocity.x);

        dragon.DañoDragon();
        // The killing hit turns off its collider at once.
        Assert.False(objeto.GetComponent<PolygonCollider2D>().enabled);
        Host.Step(49);
        Assert.False(dialogo.active);
        // The dialogue appears, and the dragon is destroyed, between steps 49 and 51, about 1 s
        // later.
        Host.Step(2);
        Assert.True(dialogo.active);
        Assert.False(dragon);
    }

    [Fact]
    public void LaPlataformaApareceConLasMuertesContadas()
    {
        var plataforma = Plataforma();
        new GameObject("Heroe") { tag = "Player" };
        // There are two molinos, at x 0 and x 5.
        var molinos = new[] { Molino(0), Molino(5) };
        Host.Step();
        foreach (var molino in molinos)
        {
            // After the first molino's 20 hits the platform is still off, so here it waits for
            // both deaths.
            Assert.False(plataforma.bx.enabled);
            Assert.False(plataforma.sp.enabled);
            for (int n = 0; n < 20; n++) molino.DañoMolino();
        }
        Assert.True(plataforma.bx.enabled);
        Assert.True(plataforma.sp.enabled);
    }

    [Fact]
    public void ElNumeroAleatorioCubreSusRangos()
    {
        var animator = new GameObject("Jefe").AddComponent<Animator>();
        var estado = new NumeroAleatorio();
        var primeros = new HashSet<int>();
        var segundos = new HashSet<int>();
        // With 200 draws, the chance that one of four values never appears is (3/4)^200, about
        // 1e-25.
        for (int n = 0; n < 200; n++)
        {
            estado.OnStateEnter(animator, new AnimatorStateInfo(), 0);
            primeros.Add(animator.GetInteger("NumeroAleatorio"));
            segundos.Add(animator.GetInteger("NumeroAleatorio2"));
        }
        Assert.Equal(new[] { 0, 1 }, primeros.OrderBy(x => x));
        Assert.Equal(new[] { 0, 1, 2, 3 }, segundos.OrderBy(x => x));
    }
}
