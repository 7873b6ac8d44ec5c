/*
 * A platform that cycles through the movimientoPosicion waypoints. It moves toward the current one
 * at velocidad units per second, and once within 0.1 it waits quietoTiempoEspera seconds and
 * advances, wrapping to the first waypoint after the last. Colliding bodies are parented to it so
 * they ride along, and are unparented to the scene root when they leave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuenteMueve : MonoBehaviour
{
    public float velocidad = 2f;
    public float quietoTiempoEspera = 2f;
    private float tiempoEspera;

    public Transform[] movimientoPosicion;

    private int i = 0;

    Vector2 posActual;

    // Start is called before the first frame update
    void Start()
    {
        tiempoEspera = quietoTiempoEspera;
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(MovimientoPuente());
        // Needs at least one waypoint. With velocidad 2 and a 0.016 s frame, the platform steps
        // 0.032 units toward the target.
        transform.position = Vector2.MoveTowards(transform.position, movimientoPosicion[i].transform.position, velocidad * Time.deltaTime);

        if(Vector2.Distance(transform.position, movimientoPosicion[i].transform.position) < .1f )
        {
            if(tiempoEspera <= 0)
            {
                // Transform references are compared, so the wrap happens when the current waypoint
                // is the last element.
                if(movimientoPosicion[i] != movimientoPosicion[movimientoPosicion.Length - 1])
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
                tiempoEspera -= Time.deltaTime;
            }
        }
    }
    IEnumerator MovimientoPuente()
    {
        posActual= transform.position;
        yield return new WaitForSeconds(0.5f);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        collision.collider.transform.SetParent(transform);
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        collision.collider.transform.SetParent(null);
    }
}
