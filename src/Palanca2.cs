/*
 * A lever tied to the activaranimacion4 key. Start restores the saved count, falling back to the
 * inspector value, and calls PuenteCae2; every player entry increments and saves the count before
 * calling it again. From a count of one upward, the lever's PasoPuente flag and the Engranaje
 * animator's Palanca flag are set.
 */
using UnityEngine;

public class Palanca2 : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    public GameObject Engranaje;
    public Animator animarPuente;
    public int activarAnimacion4;

    // Start is called before the first frame update

    void Start()
    {
        animator = GetComponent<Animator>();
        animarPuente = Engranaje.GetComponent<Animator>();
        activarAnimacion4 = PlayerPrefs.GetInt("activaranimacion4", activarAnimacion4);
        PuenteCae2();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            activarAnimacion4++;
            PlayerPrefs.SetInt("activaranimacion4", activarAnimacion4);
            PuenteCae2();
        }
    }
    public void PuenteCae2()
    {
        if (activarAnimacion4 >= 1)
        {
            animator.SetBool("PasoPuente", true);
            animarPuente.SetBool("Palanca", true);

        }
    }
}
