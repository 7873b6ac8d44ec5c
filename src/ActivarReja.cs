/*
 * Opens a door when the player enters this trigger: the Animator taken from Puerta at start gets
 * its Puerta flag set, and the activation sound plays.
 */
using UnityEngine;

public class ActivarReja : MonoBehaviour
{
    [SerializeField]
    public GameObject Puerta;
    public Animator animarPuerta;
    public AudioSource Activacion;
    // Start is called before the first frame update
    void Start()
    {
        animarPuerta = Puerta.GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            animarPuerta.SetBool("Puerta", true);
            
            Activacion.Play();
        }
    }
}
