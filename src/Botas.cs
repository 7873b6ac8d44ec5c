/*
 * A boots pickup whose state is kept in PlayerPrefs under "tieneBotas". Start hides the sprite and
 * collider when the saved count is above zero, and touching a Player-tagged collider raises the
 * count, plays a sound, saves it and hides the pickup.
 */
using UnityEngine;

public class Botas : MonoBehaviour
{
    public SpriteRenderer imagen;
    public BoxCollider2D box;
    public int tieneBotas;
    public AudioSource recoje;
    void Start()
    {
        imagen = GetComponent<SpriteRenderer>();
        box = GetComponent<BoxCollider2D>();
        // The inspector value of tieneBotas is used when no key has been saved yet.
        tieneBotas = PlayerPrefs.GetInt("tieneBotas", tieneBotas);
        if (tieneBotas > 0)
        {
            imagen.enabled = false;
            box.enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Saved at once. The collider goes off, so the boots are picked up only once.
            tieneBotas++;
            recoje.Play();
            PlayerPrefs.SetInt("tieneBotas", tieneBotas);
            imagen.enabled = false;
            box.enabled = false;
        }
    }
}
