/*
 * A boss with a vidas counter. Each DañoDragon call lowers it by one and plays the hit sound and
 * particles. Below 1 it disables the collider and, one second later, activates Dialogo and
 * destroys itself. Touching the player deals 20 damage.
 */
using UnityEngine;

public class Dragon : MonoBehaviour
{   
    private PolygonCollider2D bx;
    
    public int vidas;
    [SerializeField]
    private ParticleSystem particulas;
    [SerializeField]
    private GameObject Dialogo;
    public AudioSource golpeDragon;
    public AudioSource Fuego;
    public AudioSource Choque;

    void Start()
    {
        bx = GetComponent<PolygonCollider2D>();
    }
    public void vidaDragon() {
       
        if (vidas < 1)
        {
            particulas.Play();
            bx.enabled = false;
            // Invoke finds Muere by its string name, so renaming the method stops the delayed
            // call.
            Invoke("Muere", 1f);
        }
    }
   
    public void DañoDragon()
    {
        vidas--;
        Debug.Log("hace daño");
        vidaDragon();
        golpeDragon.Play();
        particulas.Play();
    }

    private void Muere()
    {
        Dialogo.SetActive(true);
        Destroy(gameObject);
    }
    public void SonidoFuego() {
        Fuego.Play();
    }
    public void SonidoChoque() {
        Choque.Play();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<PlayerMovimiento>() != null)
        {
            collision.transform.GetComponent<Vidas>().Daño(20, collision.GetContact(0).normal);
        }
    }
}
