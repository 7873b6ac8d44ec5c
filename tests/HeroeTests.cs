using UnityEngine;
using Xunit;

public class HeroeTests : Prueba
{
    [Fact]
    public void Job1_CorreSaltaYVuelveAlSuelo()
    {
        Suelo();
        var heroe = Heroe(0);
        var movimiento = heroe.GetComponent<PlayerMovimiento>();
        Host.Hold(KeyCode.D);
        Host.Step(10);
        float x = heroe.transform.position.x;
        Host.Step(50);
        Assert.Equal(x + 5.5f, heroe.transform.position.x, 0.01f);
        Assert.Equal(0.5f, heroe.transform.position.y, 0.01f);
        Assert.True(movimiento.enSuelo);

        Host.Hold(KeyCode.W);
        Host.Step(10);
        Assert.True(heroe.transform.position.y > 1);
        Assert.True(heroe.GetComponent<Animator>().GetBool("Salto"));
        Host.Hold();
        Host.Step(100);
        Assert.Equal(0.5f, heroe.transform.position.y, 0.01f);
        Assert.True(movimiento.enSuelo);
    }

    [Fact]
    public void Job4_DañoQuitaUnaVidaLaGuardaYLaInmunidadIgnoraElSegundo()
    {
        Suelo();
        var vidas = Heroe(0).GetComponent<Vidas>();
        Host.Step();
        vidas.Daño();
        Host.Step();
        vidas.Daño();
        Assert.Equal(2, vidas.vida);
        Assert.True(vidas.corazones[1].active);
        Assert.False(vidas.corazones[2].active);
        Assert.Equal(2, PlayerPrefs.GetInt("vida"));

        var otro = Heroe(5).GetComponent<Vidas>();
        Host.Step();
        Assert.Equal(2, otro.vida);
    }
}
