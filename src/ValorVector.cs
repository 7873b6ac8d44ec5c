/*
 * An asset holding one Vector2, which CambioEscena writes just before loading a scene.
 */
using UnityEngine;

[CreateAssetMenu]

public class ValorVector : ScriptableObject
{
    public Vector2 inicialVector;
}
