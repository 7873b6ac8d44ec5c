/*
 * A checkpoint that saves progress in PlayerPrefs. Start reads the keys "a" and "nivel".
 * PuntoGuardado, run in Start and every frame, copies a into nivel for values 1 to 5 and writes
 * both keys; any other value writes nothing. Entering the trigger plays effects, sets the
 * Animator's Abre flag, hands the position to the player's Respawn and sets a. DatosJuego is a
 * separate holder for a position and a level name.
 */
using UnityEngine;

public class DatosJuego
{
    public Vector3 posicion;
    public string nivel;
}
public class Guardar : MonoBehaviour
{
    public int nivel;
    public int a;
    [SerializeField]
    public GameObject PuntoGuardado1;
    [SerializeField]
    public GameObject PuntoGuardado2;
    [SerializeField]
    public GameObject PuntoGuardado3;
    [SerializeField]
    public GameObject PuntoGuardado4;
    [SerializeField]
    public GameObject PuntoGuardado5;
    [SerializeField]
    private ParticleSystem particulas;
    public AudioSource recoje;
    private Animator animator;
    void Start()
    {
        a = PlayerPrefs.GetInt("a", a);
        nivel = PlayerPrefs.GetInt("nivel", nivel);
        // Runs after the saved values are read, so saved progress is kept.
        PuntoGuardado();
        animator = GetComponent<Animator>();
    }
    private void Update()
    {
        PuntoGuardado();

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The particles, sound and animation run for any collider that enters, not only the
        // player.
        particulas.Play();
        recoje.Play();
        animator.SetBool("Abre", true);
        // The hero's Respawn keeps this position for his next Start.
        if (collision.CompareTag("Player"))
        {
            collision.GetComponent<Respawn>().DetectarCheckPoint(transform.position.x, transform.position.y);
        }
        // Each condition tests only whether that PuntoGuardado field is assigned, so the last
        // assigned field decides a. With fields 1 to 3 set, a ends as 3.
        if (collision.CompareTag("Player") && PuntoGuardado1)
        {
            a = 1;
        }
        if (collision.CompareTag("Player") && PuntoGuardado2)
        {
            a = 2;
        }
        if (collision.CompareTag("Player") && PuntoGuardado3)
        {
            a = 3;
        }
        if (collision.CompareTag("Player") && PuntoGuardado4)
        {
            a = 4;
        }
        if (collision.CompareTag("Player") && PuntoGuardado5)
        {
            a = 5;
        }
    }

    /// <summary>
    /// When a is 0 nothing is saved. For a from 1 to 5, nivel becomes the same number and both keys
    /// are rewritten.
    /// </summary>
    public void PuntoGuardado()
    {
        if (a == 1)
        {
            //guarda el lvl 1
            nivel = 1;
            PlayerPrefs.SetInt("nivel", nivel);
            PlayerPrefs.SetInt("a", a);
        }
        if (a == 2)
        {
            //guarda lvl 2
            nivel = 2;
            PlayerPrefs.SetInt("nivel", nivel);
            PlayerPrefs.SetInt("a", a);

        }
        if (a == 3)
        {
            //guarda lvl 3
            nivel = 3;
            PlayerPrefs.SetInt("nivel", nivel);
            PlayerPrefs.SetInt("a", a);

        }
        if (a == 4)
        {
            //guarda lvl 4
            nivel = 4;
            PlayerPrefs.SetInt("nivel", nivel);
            PlayerPrefs.SetInt("a", a);

        }
        if (a == 5)
        {
            //guarda lvl 5
            nivel = 5;
            PlayerPrefs.SetInt("nivel", nivel);
            PlayerPrefs.SetInt("a", a);
        }

    }
}
