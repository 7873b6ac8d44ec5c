/*
 * A key pickup tied to a door. The "llaveAmarrilla" count is kept in PlayerPrefs. A positive count
 * hides the key, shows UILlave and opens the door by setting its Animator's abre flag and
 * disabling its collider. Start applies the saved state, and touching the player increments the
 * count, saves it and applies it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Llave : MonoBehaviour
{
    private SpriteRenderer imagen;
    private BoxCollider2D boxCollider;
    private BoxCollider2D boxColliderPuerta;
    private Animator animator;
    [SerializeField]
    public GameObject Puerta;
    [SerializeField]
    public GameObject UILlave;
    public int llaveAmarrilla;
    public AudioSource tomaLave;
    void Start()
    {
        imagen = GetComponent<SpriteRenderer>();
        boxCollider = GetComponent<BoxCollider2D>();
        // Puerta must carry a BoxCollider2D and an Animator, since abrirPuerta uses both.
        boxColliderPuerta = Puerta.GetComponent<BoxCollider2D>();
        animator = Puerta.GetComponent<Animator>();
        llaveAmarrilla = PlayerPrefs.GetInt("llaveAmarrilla", llaveAmarrilla);
        abrirPuerta();
        if (llaveAmarrilla > 0)
        {
            imagen.enabled = false;
            boxCollider.enabled = false;
            ActivarUI();
        }
        else {

            DesactivarUI();
        }
    }
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {

            llaveAmarrilla++;
            tomaLave.Play();
            PlayerPrefs.SetInt("llaveAmarrilla", llaveAmarrilla);
            imagen.enabled = false;
            boxCollider.enabled = false;
            abrirPuerta();
            ActivarUI();
        }
    }

    /// <summary>
    /// Does nothing while the count is zero or less, so the door stays closed.
    /// </summary>
    public void abrirPuerta()
    {
        if (llaveAmarrilla > 0)
        {
            animator.SetBool("abre", true);
            boxColliderPuerta.enabled = false;

        }
    }
    public void ActivarUI() {

        UILlave.SetActive(true);
    }
    public void DesactivarUI() {
        UILlave.SetActive(false);
    }
}
