/*
 * Deals 20 damage to any colliding object that has a PlayerMovimiento component, passing the first
 * contact's normal to Vidas.Daño.
 */
using UnityEngine;
public class AspaGigante : MonoBehaviour
{

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {


    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<PlayerMovimiento>() != null)
        {
            collision.transform.GetComponent<Vidas>().Daño(20, collision.GetContact(0).normal);
        }
    }
}
