/*
 * A rider enemy that patrols the movimientoPosicion points at velocidad. It waits
 * quietoTiempoEspera seconds at each point and loops back to the first after the last. A per-frame
 * coroutine turns it toward its movement and sets the CaballoAccion animation flag. As VIdaEnemigo
 * lowers its health, hits make it faster and from 10 down rain five habilidad objects around the
 * player.
 */
using System.Collections;
using UnityEngine;

public class Jinete : MonoBehaviour
{
    private Animator animator;
    /// <summary>
    /// Counts down the pause left at the current point and is reset to quietoTiempoEspera after
    /// each move on.
    /// </summary>
    private float tiempoEspera;
    public float velocidad = 2f;
    public float quietoTiempoEspera = 2f;
    public Transform[] movimientoPosicion;
    /// <summary>
    /// Index of the current target in movimientoPosicion, so the array needs at least one entry.
    /// </summary>
    private int i;
    private Vector2 posActual;
    private Rigidbody2D rbEnemigo;
    private BoxCollider2D bx;
    //lucha de caballeros
    private VIdaEnemigo vidas;
    [SerializeField]
    private ParticleSystem particulas;
    public AudioSource golpeJinete;

    //habilidad
    [SerializeField]
    private GameObject habilidad;
    [SerializeField]
    private float offsetY;
    public Transform jugador;
    public GameObject Flecha;


    void Start()
    {
        tiempoEspera = quietoTiempoEspera;
        rbEnemigo = GetComponent<Rigidbody2D>();
        bx = GetComponent<BoxCollider2D>();
        animator = GetComponent<Animator>();
        vidas = GetComponent<VIdaEnemigo>();
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame. Each one samples the position, waits 0.5 s and then
        // faces the direction moved in that time. With no movement, scale and animation are left
        // unchanged.
        StartCoroutine(MovimientoCaballo());
        transform.position = Vector2.MoveTowards(transform.position,movimientoPosicion[i].transform.position, velocidad * Time.deltaTime);
        if (Vector2.Distance(transform.position, movimientoPosicion[i].transform.position) < 0.1f)
        {
            if (tiempoEspera <= 0)
            {
                // This compares Transforms, not indices, so any entry equal to the last one sends
                // i back to 0.
                if (movimientoPosicion[i] != movimientoPosicion[movimientoPosicion.Length - 1])
                {
                    i++;
                }
                else
                {
                    i = 0;
                }
                tiempoEspera = quietoTiempoEspera;
                animator.SetBool("CaballoAccion", false);
            }
            else
            {
                // The wait only counts down while the rider is within 0.1 units of its target.
                tiempoEspera -= Time.deltaTime;
                animator.SetBool("CaballoAccion", false);
            }
        }
    }
    IEnumerator MovimientoCaballo()
    {
        posActual = transform.position;
        yield return new WaitForSeconds(0.5f);
        if (transform.position.x > posActual.x)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
            animator.SetBool("CaballoAccion", true);
        }
        else if (transform.position.x < posActual.x)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
            animator.SetBool("CaballoAccion", true);
        }
    }

    //lucha caballeros
    public void ReboteEnemigo()
    {
        golpeJinete.Play();
        particulas.Play();
        CaenFlechas();
    }
    /// <summary>
    /// vida has already been lowered by VIdaEnemigo.MuereEnemigo when this runs. The thresholds add
    /// up: at vida 4 the speed is set to 12 and then 15, and arrows fall.
    /// </summary>
    private void CaenFlechas() {
        if(vidas.vida < 15)
        {
            velocidad = 12f;
        }
        if (vidas.vida < 10)
        {
            StartCoroutine(InvocarCaida());
        }
        if (vidas.vida < 5)
        {
            velocidad = 15;
        }
    }
    private IEnumerator InvocarCaida() {
        // Positions are taken when the call is made, so objects drop where the player was then: at
        // x offsets 0, +2, -2, -4 and +4, offsetY above.
        Vector2 posicionAparicion = new Vector2(jugador.position.x, jugador.position.y + offsetY);
        Vector2 posicionAparicion1 = new Vector2(jugador.position.x + 2, jugador.position.y + offsetY);
        Vector2 posicionAparicion2 = new Vector2(jugador.position.x - 2, jugador.position.y + offsetY);
        Vector2 posicionAparicion3 = new Vector2(jugador.position.x - 4, jugador.position.y + offsetY);
        Vector2 posicionAparicion4 = new Vector2(jugador.position.x + 4, jugador.position.y + offsetY);
        // The drops are staggered by 0.2 s: the centre first, then ±2, then ±4.
        yield return new WaitForSeconds(0.2f);
        Instantiate(habilidad, posicionAparicion,Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        Instantiate(habilidad,posicionAparicion1, Quaternion.identity);
        Instantiate(habilidad, posicionAparicion2, Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        Instantiate(habilidad, posicionAparicion3, Quaternion.identity);
        Instantiate(habilidad, posicionAparicion4, Quaternion.identity);
    }
}
