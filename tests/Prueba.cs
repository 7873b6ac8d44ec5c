using UnityEngine;
using Xunit;

// The tests share the engine stand-in's state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine, with nothing saved; the hero is the example level's.
/// </summary>
public abstract class Prueba
{
    protected readonly ValorVector inicio = new ValorVector();

    protected Prueba()
    {
        Host.Reset();
    }

    protected GameObject Heroe(float x, float y = 0.5f)
    {
        inicio.inicialVector = new Vector2(x, y);
        return Nivel.Heroe(inicio);
    }

    protected static GameObject Suelo() => Nivel.Caja("Suelo", 0, -0.5f, 100, 1);
}
