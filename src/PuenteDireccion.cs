/*
 * Lets the player drop through a one-way platform. Holding S flips the effector surface by setting
 * rotationalOffset to 180 once a short timer runs out; releasing S or holding W sets it back to 0.
 */
using UnityEngine;

public class PuenteDireccion : MonoBehaviour
{
    private PlatformEffector2D PlatformEffector2D;
    private float tiempoEspera = 0.01f;
    private float tiempoReinicio;
  
    void Start()
    {
        PlatformEffector2D = GetComponent<PlatformEffector2D>();
    }

    void Update()
    {
        if(Input.GetKeyUp("s"))
        {
            tiempoReinicio = tiempoEspera;
            PlatformEffector2D.rotationalOffset = 0;
        }
       if(Input.GetKey("s"))
        {
            // The timer starts at 0, so the first hold flips the surface at once; after a release
            // it waits 0.01 s.
            if(tiempoReinicio <= 0)
            {
                PlatformEffector2D.rotationalOffset = 180;
                tiempoReinicio = tiempoEspera;
            }
            else
            {
                tiempoReinicio -= Time.deltaTime;
            }
        }
       if(Input.GetKey("w"))
        {
            PlatformEffector2D.rotationalOffset = 0;
        }
    }
}
