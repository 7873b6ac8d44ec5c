/*
 * A looping falling hazard that damages the player on touch.
 */
using UnityEngine;

public class Flecha : MonoBehaviour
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
        // After a first delay of caida (2 seconds), aparece runs every 2 seconds and teleports the
        // arrow back to its start, so it falls again in a loop.
        InvokeRepeating("aparece", caida, 2f);

    }

    void FixedUpdate()
    {
        rB.velocity = new Vector2(0, velocidadCaida);
    }

    void aparece()
    {
        transform.position = posicionInicial;
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<PlayerMovimiento>() != null)
        {
            collider.transform.GetComponent<Vidas>().Daño();
        }
    }
}
