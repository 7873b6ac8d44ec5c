/*
 * Damages the player on a solid collision.
 */
using UnityEngine;

public class Cuchilla : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<PlayerMovimiento>() != null)
        {
            // Passes 20 damage and the normal of the first contact to Vidas.
            collision.transform.GetComponent<Vidas>().Daño(20f, collision.GetContact(0).normal);

        }
    }
}
