/*
 * A windmill enemy with 20 health. Each DañoMolino call lowers it by one and plays effects. Below
 * 1 it reports to the PlataformaM CantidadEnemigos, sets Destruido, disables its collider and is
 * destroyed 2 seconds later. MirarJugador turns it toward the player, and ReboteEnemigo knocks it
 * back.
 */
using UnityEngine;

public class Molino : MonoBehaviour
{
    private Animator animator;
    public Rigidbody2D rb2d;
    private bool mirandoDerecha = true;
    private BoxCollider2D bx;
    public Transform jugador;
    //su vida
    private int vida = 20;
    [SerializeField]
    private Vector2 velocidadReboteEnemigo;
    [SerializeField]
    private ParticleSystem particulas;
    public AudioSource golpeMolino;
    public AudioSource MolinoDestruido;
    void Start()
    {

        animator = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
        bx = GetComponent<BoxCollider2D>();
        jugador = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

    }

    // Update is called once per frame
    void Update()
    {

    }
    //destruir molino
    public void vidaEnemigo()
    {
        if (vida < 1)
        {
            // Needs one object tagged PlataformaM with a CantidadEnemigos component. This counts
            // the windmill toward that platform's total.
            GameObject.FindGameObjectWithTag("PlataformaM").GetComponent<CantidadEnemigos>().EnemigoEliminado();
            animator.SetBool("Destruido", true);
            particulas.Play();
            MolinoDestruido.Play();
            particulas.Play();
            bx.enabled = false;

            Invoke("Muere", 2f);
        }
    }
    private void Muere()
    {
        Destroy(gameObject);
    }
    public void DañoMolino()
    {
        vida--;
        vidaEnemigo();
        Debug.Log("hace daño");
        golpeMolino.Play();
        particulas.Play();
    }
    //mirar jugador
    public void MirarJugador()
    {
        // mirandoDerecha records the facing, so the 180° turn happens only when the player changes
        // sides. A player at the same x causes no turn.
        if ((jugador.position.x > transform.position.x && !mirandoDerecha) || (jugador.position.x < transform.position.x && mirandoDerecha))
        {
            mirandoDerecha = !mirandoDerecha;
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 180, 0);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<PlayerMovimiento>() != null)
        {
            collision.transform.GetComponent<Vidas>().Daño(20, collision.GetContact(0).normal);
        }
        
    }
    //nuevo golpe
    public void ReboteEnemigo(Vector2 puntoGolpe) {
        // The x speed is set against puntoGolpe.x, scaled by velocidadReboteEnemigo.x. With x = 5
        // and puntoGolpe.x = 1, the windmill moves at -5, and the y speed is set directly.
        rb2d.velocity = new Vector2(-velocidadReboteEnemigo.x * puntoGolpe.x, velocidadReboteEnemigo.y);
    }
}
