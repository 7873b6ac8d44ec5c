/*
 * Tracks a red key that opens a red door. The key count is stored in PlayerPrefs under
 * "llaveRoja", so on Start a key collected earlier stays hidden, its UI icon shows and the door
 * opens. Touching the key as the Player increments and saves the count and does the same.
 */
using UnityEngine;

public class LlaveRoja : MonoBehaviour
{

    //VARIABLES
    SpriteRenderer imagen;
    BoxCollider2D boxCollider;
    BoxCollider2D boxColliderPuertaRoja;
    Animator animator;

    [SerializeField]
    public GameObject PuertaRoja;

    [SerializeField]
    public GameObject UILlave;

    public int llaveRoja;

    public AudioSource tomaLave;


    // Start is called before the first frame update
    void Start()
    {
        imagen = GetComponent<SpriteRenderer>();
        boxCollider = GetComponent<BoxCollider2D>();
        boxColliderPuertaRoja = PuertaRoja.GetComponent<BoxCollider2D>();
        animator = PuertaRoja.GetComponent<Animator>();

        // The inspector value is the fallback when nothing is saved; for example, a saved 1 hides
        // the key and opens the door below.
        llaveRoja = PlayerPrefs.GetInt("llaveRoja", llaveRoja);

        abrirPuertaRoja();
        if (llaveRoja > 0)
        {
            imagen.enabled = false;
            boxCollider.enabled = false;
            ActivarUI();
        }
        else
        {
            DesactivarUI();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            llaveRoja++;
            tomaLave.Play();
            PlayerPrefs.SetInt("llaveRoja", llaveRoja);
            imagen.enabled = false;
            boxCollider.enabled = false;
            abrirPuertaRoja();
            ActivarUI();
        }
    }

    public void abrirPuertaRoja()
    {
        if (llaveRoja > 0)
        {
            animator.SetBool("AbreRojo", true);
            // Disabling the door's collider is what lets the player through, alongside the
            // AbreRojo animation flag.
            boxColliderPuertaRoja.enabled = false;
        }
    }

    public void ActivarUI()
    {
        UILlave.SetActive(true);
    }

    public void DesactivarUI()
    {
        UILlave.SetActive(false);
    }
}
