/*
 * Health shared by enemies. MuereEnemigo lowers vida by one, checks for death, then calls
 * ReboteEnemigo on whichever of Mago, Zombie, Gigante or Jinete is on the same object. Below 1 it
 * hides the sprite and collider, destroys the object after tiempoDestruir seconds and, for a
 * Jinete, reports to the PlataformaM counter.
 */
using UnityEngine;

public class VIdaEnemigo : MonoBehaviour
{
    public int vida;
    private Zombie zombie;
    private Mago mago;
    private Gigante gigante;
    private Jinete jinete;
    public SpriteRenderer render;
    public BoxCollider2D bx;
    public Rigidbody2D rb;
    public float tiempoDestruir;
    void Start()
    {
        zombie = GetComponent<Zombie>();
        mago = GetComponent<Mago>();
        gigante = GetComponent<Gigante>();
        jinete = GetComponent<Jinete>();
        render = GetComponent<SpriteRenderer>();
        bx = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void vidaEnemigo() {
        if (vida < 1)
        {
            render.enabled = false;
            bx.enabled = false;
            Invoke("destuyeEnemigo", tiempoDestruir);
            if (jinete) GameObject.FindGameObjectWithTag("PlataformaM").GetComponent<CantidadEnemigos>().EnemigoEliminado();

        }
    }
    //enemigos reciben daño
    public void MuereEnemigo()
    {
        // The decrement comes before the ReboteEnemigo calls, so Jinete reads the new value when
        // it picks its phase.
        vida--;
        Debug.Log("Hace daño");
        vidaEnemigo();
        if (mago) mago.ReboteEnemigo();

        if (zombie) zombie.ReboteEnemigo();

        if (gigante) gigante.ReboteEnemigo();

        if (jinete) jinete.ReboteEnemigo();
    }

    public void destuyeEnemigo()
    {

        Destroy(gameObject);

    }

}
