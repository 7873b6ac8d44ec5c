using UnityEngine;

/// <summary>
/// Sword hitbox. L turns the capsule collider on for 0.1 s, and tagged objects that enter it take a
/// hit.
/// </summary>
public class Espada1 : MonoBehaviour
{
    private CapsuleCollider2D collider2D;
    private float TiempoAccion;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        collider2D = GetComponent<CapsuleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // At least 0.05 s must pass between swings.
        if (Input.GetKeyDown(KeyCode.L) && Time.time>TiempoAccion+0.05f)
        {
            Ataque(); 
            TiempoAccion = Time.time;
        }  
    }

    public void Ataque()//este es el ataque
    {
        animator.Play("AEspadaAtaque");
        collider2D.enabled = true;
        // Only triggers entered during this 0.1 s window count as hits.
        Invoke("DesactivarAtaque", 0.1f);
    }

    private void DesactivarAtaque()//este desactiva el collider del ataque
    {
        collider2D.enabled = false;
    }

    //lo que ocurre al atacar al enemigo
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Each tag expects the hit object to carry the matching component, or GetComponent returns
        // null.
        if (collision.gameObject.CompareTag("Enemigo"))
        {
            collision.transform.GetComponent<VIdaEnemigo>().MuereEnemigo();

        }
        if (collision.gameObject.CompareTag("Molino"))
        {
            collision.transform.GetComponent<Molino>().DañoMolino();

        }

        if (collision.gameObject.CompareTag("Dragon"))
        {
            collision.transform.GetComponent<Dragon>().DañoDragon();

        }



    }



}
