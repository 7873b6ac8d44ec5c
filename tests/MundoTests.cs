using UnityEngine;
using Xunit;

public class MundoTests : Prueba
{
    [Fact]
    public void Job10_LaPuertaCerradaParaAlHeroeHastaQueTomaLaLlave()
    {
        Suelo();
        var heroe = Heroe(0);
        var puerta = Nivel.Caja("Puerta", 3, 1, 1, 2);
        var animator = puerta.AddComponent<Animator>();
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

        Host.Hold(KeyCode.A);
        Host.Step(60);
        Assert.False(puerta.GetComponent<BoxCollider2D>().enabled);
        Assert.True(animator.GetBool("abre"));
        Assert.True(llave.UILlave.active);
        Assert.Equal(1, PlayerPrefs.GetInt("llaveAmarrilla"));
        Host.Hold(KeyCode.D);
        Host.Step(150);
        Assert.True(heroe.transform.position.x > 4);
    }
}
