/*
 * A trigger that removes one life from anything with PlayerMovimiento through the knockback-free
 * Vidas.Daño.
 */
using UnityEngine;

public class Rayo : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.GetComponent<PlayerMovimiento>())
        {
            collider.transform.GetComponent<Vidas>().Daño();
        }
    }
}
