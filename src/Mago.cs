/*
 * Faces the player by flipping the sign of its 0.32 x scale. When the player is within 8
 * horizontal units, it fires a BolaFuegoScript fireball in the facing direction at most once every
 * 2 seconds. Contact deals 20 damage, and ReboteEnemigo plays the hit sound and particles.
 */
using UnityEngine;

public class Mago : MonoBehaviour
{
    public GameObject PlayerMovimiento;
    /// <summary>
    /// Starts at 0, so the first shot can fire once Time.time passes 2 seconds.
    /// </summary>
    float TiempoDisparo;
    public GameObject BolaFuegoPrefab;

    [SerializeField]
    private ParticleSystem particulas;
    public AudioSource golpeMago;
    // Update is called once per frame
    void Update()
    {
        Vector3 dir = PlayerMovimiento.transform.position - transform.position;
        if (dir.x >= 0)
        {
            transform.localScale = new Vector3(.32f, .32f, 1f);
        }
        else
        {

            transform.localScale = new Vector3(-.32f, .32f, 1f);
        }
        if (Mathf.Abs(PlayerMovimiento.transform.position.x - transform.position.x) < 8 && Time.time > TiempoDisparo + 2)
        {
            Dispara();
            TiempoDisparo = Time.time;
        }
    }


    void Dispara()
    {
        Vector3 direccion;
        // The direction comes from the scale sign that Update sets. The exact float comparison
        // matches because the same literal is assigned there.
        if (transform.localScale.x == .32f)
        {
            direccion = Vector2.right;
        }
        else direccion = Vector2.left;
        // The fireball appears 0.1 units ahead of the wizard, and SetDireccion then gives it its
        // heading.
        GameObject Bola = Instantiate(BolaFuegoPrefab, transform.position + direccion * .1f, Quaternion.identity);
        Bola.GetComponent<BolaFuegoScript>().SetDireccion(direccion);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<PlayerMovimiento>() != null)
        {
            collision.transform.GetComponent<Vidas>().Daño(20, collision.GetContact(0).normal);
        }
    }
    public void ReboteEnemigo() {
        golpeMago.Play();
        particulas.Play();
    }
}
