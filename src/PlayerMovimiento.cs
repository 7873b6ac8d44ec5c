/*
 * Moves the hero. While sePuedeMover is true, each frame reads horizontal input, sets horizontal
 * velocity, casts a box downward to test for ground and updates the Animator. It also handles
 * attacks, a ground jump, a boot-gated air jump and extra gravity. Vidas calls Rebote, Control and
 * invulnerable, whose coroutines clear sePuedeMover or set inmune for tiempoPerdidaControl
 * seconds; with movement off, the whole Update body is skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovimiento : MonoBehaviour
{

    private BoxCollider2D bx;
    public Rigidbody2D jugadorM;
    private float horizontal;
    public float escala;
    private Animator animator;
    public float fuerzaSalto;
    public float fuerzaSegundoSalto;
    private bool dobleSalto;

    public float gravedadBaja;
    public float gravedadAlta;

    public bool enSuelo;
    public bool sePuedeMover;
    public bool inmune;

   
    [SerializeField] private float tiempoPerdidaControl;
    [SerializeField] private Vector2 velocidadRebote;

    public ValorVector posicionInicial;

    public float tiempoAire;

    [SerializeField] private ParticleSystem particulas;
    [SerializeField] private ParticleSystem particulas2;
    public AudioSource golpe;
    private Botas botas;
    
    // Start is called before the first frame update
    void Start()
    {
        bx = GetComponent<BoxCollider2D>(); 
        // The ground cast starts inside the hero's own collider, which must not count as ground.
        Physics2D.queriesStartInColliders = false;
        jugadorM = GetComponent<Rigidbody2D>();
        escala = 5.5f;
        animator = GetComponent<Animator>();
        fuerzaSalto = 500;
        fuerzaSegundoSalto = 500;
        enSuelo = true;
        sePuedeMover = true;
        inmune = false;
        transform.position = posicionInicial.inicialVector;
        // The air jump reads tieneBotas from the first Botas found in the scene at start.
        botas = FindObjectOfType<Botas>();
    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal velocity is set from the axis value held since the previous frame, before
        // this frame's axis is read. For example, escala 5.5 and an axis of -1 give a speed of
        // -5.5.
        if (sePuedeMover)
        {
            

            //velocidad del Jugador
            jugadorM.velocity = new Vector2(escala * horizontal, jugadorM.velocity.y);

            //Obtenemos el eje de la letra horizontal
            horizontal = Input.GetAxisRaw("Horizontal");

            //condicion para que este tocando el suelo
           
            if (Physics2D.BoxCast(bx.bounds.center, bx.bounds.size, 0, Vector2.down, 0.1f))
            {
                // The collider-sized box swept 0.1 units down hit something, so the hero counts as
                // grounded and airborne time restarts.
                enSuelo = true;
                animator.SetBool("Salto", false);
                animator.SetBool("Quieto", true);
                tiempoAire = 0;
            }
            else
            {
                enSuelo = false;
                animator.SetBool("Salto", true);
                animator.SetBool("Quieto", false);
                tiempoAire += Time.deltaTime;
            }

            //animaciones movimiento
            if (horizontal==0)
            {
                animator.SetFloat("Movimiento", horizontal);
                animator.SetBool("Quieto", true);
            }
            else
            {
                animator.SetFloat("Movimiento", horizontal);
                animator.SetBool("Quieto", false);
            }

            if (Input.GetKeyDown(KeyCode.L) && horizontal<0)
            {
               animator.Play("QuijoteAtaqueIzquierda");
               
            }
            else if (Input.GetKeyDown(KeyCode.L))
            {
                animator.Play("QuioteAtaque");
            }

            if (Input.GetKeyDown(KeyCode.W))
            {

                // tiempoAire is zeroed whenever ground is found this frame, so this branch is the
                // ground jump. It arms dobleSalto.
                if (enSuelo && tiempoAire<1f)
                {
                    dobleSalto = true;
                    Jump();
                }
                else
                {
                    // The air jump needs boots (tieneBotas above zero) and an armed dobleSalto.
                    // That flag is cleared only here, so each ground jump allows one air jump.
                    if (Input.GetKeyDown(KeyCode.W) && botas.tieneBotas>0 && dobleSalto)
                    {
                        Jump2();
                        particulas2.Play();
                        dobleSalto = false;
                    }
                   
                }
            }
            // Physics2D.gravity.y is negative, so both additions pull downward. gravedadBaja adds
            // weight while falling, and gravedadAlta cuts a rise short once W is released. For
            // example, gravity -9.81, gravedadAlta 2 and a 0.02 s frame remove about 0.39 from
            // vertical speed per frame.
            if (jugadorM.velocity.y < 0)
            {
                jugadorM.velocity += Vector2.up * Physics2D.gravity.y * gravedadBaja * Time.deltaTime;
            }
            if (jugadorM.velocity.y > 0 && !Input.GetKey("w"))
            {
                jugadorM.velocity += Vector2.up * Physics2D.gravity.y * gravedadAlta * Time.deltaTime;
            }
        }
    }
    private void Jump()
    {
        jugadorM.AddForce(Vector2.up * fuerzaSalto);
    }

    private void Jump2()
    {
        jugadorM.AddForce(Vector2.up * fuerzaSegundoSalto);
    }

    /// <summary>
    /// The horizontal push has the opposite sign to puntoGolpe.x: with velocidadRebote (5, 8) and
    /// puntoGolpe.x of 1, the velocity becomes (-5, 8).
    /// </summary>
    public void Rebote(Vector2 puntoGolpe)
    {
        jugadorM.velocity = new Vector2(-velocidadRebote.x * puntoGolpe.x, velocidadRebote.y);
    }

    public void Control()
    {
        StartCoroutine(PerderControl());
        particulas.Play();
        golpe.Play();
    }
    public void invulnerable()
    {
        golpe.Play();
        particulas.Play();
        StartCoroutine(Invulnerable());
    }

    IEnumerator PerderControl()
    {
        sePuedeMover = false;
        yield return new WaitForSeconds(tiempoPerdidaControl);
        sePuedeMover = true;
    }

    IEnumerator Invulnerable()
    {
        inmune = true;
        yield return new WaitForSeconds(tiempoPerdidaControl);
        inmune = false;
    }
    /// <summary>
    /// QuijoteVivo restores only the animation flag and movement; the inmune value set here stays.
    /// </summary>
    public void QuijoteMuere()
    {
        animator.SetBool("Muere", true);
        inmune = true;
        sePuedeMover = false;
    }
    public void QuijoteVivo()
    {
        animator.SetBool("Muere", false);
        sePuedeMover = true;
    }
}
