/*
 * Same lever pattern with its own save key. Each player contact adds one to activarAnimacion3 and
 * writes it to PlayerPrefs. PuenteCae1 runs both then and from Start, and once the count is at
 * least one it sets PasoPuente on this lever and Palanca on the Engranaje animator, so a lever
 * pulled earlier stays pulled after a reload.
 */
using UnityEngine;

public class Palanca1 : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    public GameObject Engranaje;
    public Animator animarPuente;
    public int activarAnimacion3;

    // Start is called before the first frame update

    void Start()
    {
        animator = GetComponent<Animator>();
        animarPuente = Engranaje.GetComponent<Animator>();
        activarAnimacion3 = PlayerPrefs.GetInt("activaranimacion3", activarAnimacion3);
        PuenteCae1();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            activarAnimacion3++;
            PlayerPrefs.SetInt("activaranimacion3", activarAnimacion3);
            PuenteCae1();
        }
    }
    public void PuenteCae1()
    {
        if (activarAnimacion3 >=1)
        {
            animator.SetBool("PasoPuente", true);
            animarPuente.SetBool("Palanca", true);
          
        }
    }
}
