/*
 * A potion that heals the player on touch, then plays particles and a sound.
 */
using UnityEngine;

public class Pocima : MonoBehaviour
{
    BoxCollider2D bx;
    SpriteRenderer imagen;

    [SerializeField]
    private ParticleSystem particulas;

    public AudioSource recoje;

    // Start is called before the first frame update
    void Start()
    {
        bx = GetComponent<BoxCollider2D>();
        imagen = GetComponent<SpriteRenderer>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<PlayerMovimiento>() != null)
        {
            collider.transform.GetComponent<Vidas>().Curar();
            particulas.Play();
            recoje.Play();
            // Hides the potion and stops further triggers without destroying the object, so it
            // heals only once.
            bx.enabled = false;
            imagen.enabled = false;
        }
    }
}
