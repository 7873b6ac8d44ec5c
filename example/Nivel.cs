using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the example's level from the game's classes, setting their inspector fields as a scene does.
/// </summary>
public static class Nivel
{
    public static GameObject Caja(string nombre, float x, float y, float ancho = 1, float alto = 1, bool trigger = false)
    {
        var objeto = new GameObject(nombre);
        objeto.transform.position = new Vector2(x, y);
        var caja = objeto.AddComponent<BoxCollider2D>();
        caja.size = new Vector2(ancho, alto);
        caja.isTrigger = trigger;
        return objeto;
    }

    /// <summary>
    /// The hero with three hearts and a sword; he starts where inicio says.
    /// </summary>
    public static GameObject Heroe(ValorVector inicio)
    {
        var heroe = Caja("Heroe", inicio.inicialVector.x, inicio.inicialVector.y);
        heroe.tag = "Player";
        heroe.AddComponent<Rigidbody2D>();
        heroe.AddComponent<Animator>();
        var movimiento = heroe.AddComponent<PlayerMovimiento>();
        movimiento.posicionInicial = inicio;
        movimiento.gravedadBaja = 2;
        movimiento.gravedadAlta = 2;
        movimiento.golpe = heroe.AddComponent<AudioSource>();
        Host.Set(movimiento, "tiempoPerdidaControl", 1f);
        Host.Set(movimiento, "velocidadRebote", new Vector2(5, 3));
        Host.Set(movimiento, "particulas", heroe.AddComponent<ParticleSystem>());
        Host.Set(movimiento, "particulas2", heroe.AddComponent<ParticleSystem>());
        heroe.AddComponent<Vidas>().corazones = Enumerable.Range(1, 3).Select(n => new GameObject("Corazon" + n)).ToArray();
        heroe.AddComponent<Respawn>();

        var espada = new GameObject("Espada");
        espada.transform.position = new Vector2(inicio.inicialVector.x + 0.8f, inicio.inicialVector.y);
        espada.transform.SetParent(heroe.transform);
        var filo = espada.AddComponent<CapsuleCollider2D>();
        filo.size = new Vector2(1, 0.5f);
        filo.isTrigger = true;
        filo.enabled = false;
        espada.AddComponent<Espada1>().animator = espada.AddComponent<Animator>();
        return heroe;
    }

    /// <summary>
    /// The level: ground, hero, camera, boots, key and door, potion, zombie, blade, checkpoint and
    /// an exit that loads siguiente. Prints where each object stands.
    /// </summary>
    public static void Construir(ValorVector inicio, string siguiente)
    {
        var objetos = new List<GameObject>();
        objetos.Add(Caja("Suelo", 20, -0.5f, 60, 1));
        var heroe = Heroe(inicio);
        objetos.Add(heroe);

        var camara = new GameObject("Camara");
        camara.transform.position = new Vector3(0, 1, -10);
        camara.AddComponent<Camara>().Player = heroe;
        objetos.Add(camara);

        var botas = Caja("Botas", 3, 0.5f, trigger: true);
        botas.AddComponent<SpriteRenderer>();
        botas.AddComponent<Botas>().recoje = botas.AddComponent<AudioSource>();
        objetos.Add(botas);

        var puerta = Caja("Puerta", 8, 1, 1, 2);
        puerta.AddComponent<Animator>();
        var llave = Caja("Llave", 6, 0.5f, trigger: true);
        llave.AddComponent<SpriteRenderer>();
        var amarilla = llave.AddComponent<Llave>();
        amarilla.Puerta = puerta;
        amarilla.UILlave = new GameObject("UILlave");
        amarilla.tomaLave = llave.AddComponent<AudioSource>();
        objetos.AddRange(new[] { llave, puerta });

        var pocima = Caja("Pocima", 10, 0.5f, trigger: true);
        pocima.AddComponent<SpriteRenderer>();
        var cura = pocima.AddComponent<Pocima>();
        cura.recoje = pocima.AddComponent<AudioSource>();
        Host.Set(cura, "particulas", pocima.AddComponent<ParticleSystem>());
        objetos.Add(pocima);

        var zombie = Caja("Zombie", 15, 0.5f);
        zombie.tag = "Enemigo";
        var patrulla = zombie.AddComponent<Zombie>();
        patrulla.spriteRenderer = zombie.AddComponent<SpriteRenderer>();
        patrulla.velocidad = 1;
        patrulla.movimientoPosicion = new[] { new GameObject("Punto1"), new GameObject("Punto2") }.Select(p => p.transform).ToArray();
        patrulla.movimientoPosicion[0].position = new Vector2(14, 0.5f);
        patrulla.movimientoPosicion[1].position = new Vector2(17, 0.5f);
        patrulla.golpeZombie = zombie.AddComponent<AudioSource>();
        Host.Set(patrulla, "particulas", zombie.AddComponent<ParticleSystem>());
        var vidaZombie = zombie.AddComponent<VIdaEnemigo>();
        vidaZombie.vida = 1;
        vidaZombie.tiempoDestruir = 1;
        objetos.Add(zombie);

        objetos.Add(Caja("Cuchilla", 22, 3));
        objetos.Last().AddComponent<Cuchilla>();

        var punto = Caja("CheckPoint", -4, 0.5f, trigger: true);
        punto.AddComponent<Animator>();
        var guardar = punto.AddComponent<Guardar>();
        guardar.PuntoGuardado1 = punto;
        guardar.recoje = punto.AddComponent<AudioSource>();
        Host.Set(guardar, "particulas", punto.AddComponent<ParticleSystem>());
        objetos.Add(punto);

        var salida = Caja("Salida", 30, 0.5f, trigger: true);
        var cambio = salida.AddComponent<CambioEscena>();
        cambio.cargarEscena = siguiente;
        cambio.playerPosicion = new Vector2(2, 0.5f);
        cambio.nuevaPosicion = inicio;
        objetos.Add(salida);

        Console.WriteLine(string.Join(", ", objetos.Select(o => o.name + " " + o.transform.position)));
    }
}
