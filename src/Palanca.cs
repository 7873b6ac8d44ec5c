/*
 * A lever whose pull survives scene loads. Each time the player touches it, a counter goes up and
 * is saved in PlayerPrefs. At start the saved count is read back, so once it reaches one,
 * PuenteCae puts both this lever and the Engranaje animator into their pulled state straight away.
 */
using UnityEngine;

public class Palanca : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    public GameObject Engranaje;
    public Animator animarPuente;

    public int activarAnimacion1;
    public int activarAnimacion2;

    // Start is called before the first frame update
   
    void Start()
    {
        animator = GetComponent<Animator>();
        animarPuente = Engranaje.GetComponent<Animator>();
        activarAnimacion1 = PlayerPrefs.GetInt("activaranimacion1", activarAnimacion1);
        PuenteCae();
    }

    // Update is called once per frame
    void Update()
    {
 
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            activarAnimacion1++;
            activarAnimacion2++;
            PlayerPrefs.SetInt("activaranimacion1", activarAnimacion1);
            PuenteCae();
        } 
    }

    public void PuenteCae()
    {
        if (activarAnimacion1 >= 1)
        {
            animator.SetBool("PasoPuente", true);
            animarPuente.SetBool("Palanca", true);
        }
    }
}
