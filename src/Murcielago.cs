/*
 * Faces the player with a ±0.2 x scale. When the player is within 1 horizontal unit, it spawns
 * BolaFuegoPrefab 0.1 units ahead in the facing direction, at most once every 3 seconds.
 */
using UnityEngine;

public class Murcielago : MonoBehaviour
{
    public GameObject PlayerMovimiento;
    public float TiempoDisparo;
    public GameObject BolaFuegoPrefab;


    // Update is called once per frame
    void Update()
    {
        Vector3 dir = PlayerMovimiento.transform.position - transform.position;
        if (dir.x >= 0)
        {
            transform.localScale = new Vector3( .2f, .2f, 1f);
        }
        else
        {

            transform.localScale = new Vector3( -.2f, .2f, 1f);
        }
        if (Mathf.Abs(PlayerMovimiento.transform.position.x - transform.position.x) < 1 && Time.time > TiempoDisparo + 3)
        {
            Dispara();
            TiempoDisparo = Time.time;
        }
    }


    void Dispara()
    {
        Vector3 direccion;
        if (transform.localScale.x == .2f)
        {
            direccion = Vector2.right;
        }
        else direccion = Vector2.left;
        // Unlike Mago, it passes no direction to the spawned object, so the prefab's own behaviour
        // decides its movement.
        Instantiate(BolaFuegoPrefab, transform.position + direccion * .1f, Quaternion.identity);
    }
}
