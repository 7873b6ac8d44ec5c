/*
 * A lever that raises a gate. Its count is saved under activaranimacion5, restored at start and
 * raised on each player contact. When the count is at least one, PuenteCae3 sets AbreReja on the
 * Engranaje animator and plays RejaSube.
 */
using UnityEngine;

public class Palanca3 : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    public GameObject Engranaje;
    public Animator animarPuente;
    public int activarAnimacion5;

    public AudioSource RejaSube;
    // Start is called before the first frame update

    void Start()
    {
        animator = GetComponent<Animator>();
        animarPuente = Engranaje.GetComponent<Animator>();
        activarAnimacion5 = PlayerPrefs.GetInt("activaranimacion5", activarAnimacion5);
        PuenteCae3();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            activarAnimacion5++;
            PlayerPrefs.SetInt("activaranimacion5", activarAnimacion5);
            PuenteCae3();
        }
    }
    public void PuenteCae3()
    {
        if (activarAnimacion5 >= 1)
        {
            animator.SetBool("PasoPuente", true);
            animarPuente.SetBool("AbreReja", true);
            SonidoReja();
            // The sound plays a second time after 0.5 s, and after 1 s the AudioSource component
            // is disabled. Because Start also calls this method, a saved open gate replays the
            // sound on scene load.
            Invoke("SonidoReja", 0.5f);
            Invoke("DesactivarSonido", 1f);
        }
    }
    private void SonidoReja()
    {
        RejaSube.Play();

    }
    private void DesactivarSonido()
    {
        RejaSube.enabled = false;
    }
}
