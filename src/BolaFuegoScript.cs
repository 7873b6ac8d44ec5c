/*
 * Moves a projectile along a set direction at a fixed speed and damages any player it touches.
 */
using UnityEngine;

public class BolaFuegoScript : MonoBehaviour {

    private Rigidbody2D Rigidbody2D;
    public float Velocidad;

    private Vector2 Direccion;

    // Use this for initialization
    void Start () {
        Rigidbody2D = GetComponent<Rigidbody2D>();

    }
	
	// Update is called once per frame
	void Update () {

        // This is reapplied every frame, so the ball keeps a constant speed. Until SetDireccion is
        // called, Direccion is zero and the ball stays still.
        Rigidbody2D.velocity = Direccion * Velocidad;
    }

    public void SetDireccion(Vector2 direccion)
    {
        Direccion = direccion;
    }


    void DestruyeBola()
    {
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<PlayerMovimiento>() != null)
        {
            collider.transform.GetComponent<Vidas>().Daño();
        }
    }
}
