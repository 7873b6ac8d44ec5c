/*
 * Counts the objects tagged Molino or Enemigo at Start. Once EnemigoEliminado has been called that
 * many times, it turns on this object's collider and sprite.
 */
using UnityEngine;

public class CantidadEnemigos : MonoBehaviour
{
    [SerializeField]
    private int cantidadEnemigos;
    [SerializeField]
    private int enemigosEliminados;

    public BoxCollider2D bx;
    public SpriteRenderer sp;
    void Start()
    {

        cantidadEnemigos = GameObject.FindGameObjectsWithTag("Molino").Length + GameObject.FindGameObjectsWithTag("Enemigo").Length;
        bx = GetComponent<BoxCollider2D>();
        sp = GetComponent<SpriteRenderer>();


    }
    void Update()
    {

    }
    private void ActivarPlataforma()
    {
        bx.enabled = true;
        sp.enabled = true;
    }
    public void EnemigoEliminado() {
        enemigosEliminados++;
        // The check is exact equality. With 3 enemies the platform turns on at the third call
        // only.
        if (enemigosEliminados == cantidadEnemigos) { 
            ActivarPlataforma();
        }
    }

}
