/*
 * Patrols the movimientoPosicion points at velocidad. It pauses quietoTiempoEspera seconds at each
 * point and loops back to the first after the last. Movement over half a second sets the sprite's
 * flipX. Contact deals 20 damage, and ReboteEnemigo plays the hit sound and particles.
 */
using System.Collections;
using UnityEngine;

public class Zombie : MonoBehaviour
{   
    public Animator animacion;
    /// <summary>
    /// Not fetched in Start, so it must be assigned in the inspector for MovimientoZombie to flip
    /// the sprite.
    /// </summary>
    public SpriteRenderer spriteRenderer;
    public float velocidad = 2f;
    public float quietoTiempoEspera = 2f;
    float tiempoEspera;
    public Transform[] movimientoPosicion;
    int i;
    Vector2 posActual;
    private Rigidbody2D rbEnemigo;
    private BoxCollider2D bx;
   
    [SerializeField]
    private Vector2 velocidadReboteEnemigo;
    [SerializeField]
    private ParticleSystem particulas;
    public AudioSource golpeZombie;

    void Start()
    {
        tiempoEspera = quietoTiempoEspera;
        rbEnemigo = GetComponent<Rigidbody2D>();
        bx = GetComponent<BoxCollider2D>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame. Each one compares positions 0.5 s apart to choose
        // the sprite's facing.
        StartCoroutine(MovimientoZombie());
        transform.position = Vector2.MoveTowards(transform.position, movimientoPosicion[i].transform.position, velocidad * Time.deltaTime);
        if (Vector2.Distance(transform.position, movimientoPosicion[i].transform.position) < 0.1f) {
            if (tiempoEspera <= 0) {
                // This compares Transforms, so reaching any entry equal to the last one wraps the
                // index back to 0.
                if (movimientoPosicion[i] != movimientoPosicion[movimientoPosicion.Length-1])
                {
                    i++;
                }
                else
                {
                    i = 0;
                }
                tiempoEspera = quietoTiempoEspera;
            }
            else
            {
                // The countdown only runs while the zombie is within 0.1 units of its target, and
                // the next target is chosen once it reaches zero.
                tiempoEspera -= Time.deltaTime;
            }
        }

    }
    IEnumerator MovimientoZombie() {
        posActual = transform.position;
        yield return new WaitForSeconds(0.5f);
        if (transform.position.x > posActual.x)
        {
            // When the x position is unchanged, neither branch runs and the last flip stays.
            spriteRenderer.flipX = false;
        }
        else if (transform.position.x < posActual.x)
        {
            spriteRenderer.flipX = true;
        }
    }
   

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<PlayerMovimiento>() != null)
        {
            collision.transform.GetComponent<Vidas>().Daño(20, collision.GetContact(0).normal);
        }
    }
    public void ReboteEnemigo() {
        golpeZombie.Play();
        particulas.Play();
    }
}
