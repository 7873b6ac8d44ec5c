/*
 * Falls straight down at constant speed and damages the player on touch, without returning to its
 * start.
 */
using UnityEngine;

public class Gota : MonoBehaviour
{
    public float velocidadCaida = -10f;
    private Vector3 posicionInicial;

    Rigidbody2D rB;
    private float caida;

    // Start is called before the first frame update
    void Start()
    {
        rB = GetComponent<Rigidbody2D>();
        posicionInicial = transform.position;
        caida = 2f;
    }

    void FixedUpdate()
    {
        // The velocity is overwritten each physics step, which keeps the fall speed constant;
        // negative values move it down.
        rB.velocity = new Vector2(0, velocidadCaida);
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<PlayerMovimiento>() != null)
        {
            collider.transform.GetComponent<Vidas>().Daño();
        }
    }
}
