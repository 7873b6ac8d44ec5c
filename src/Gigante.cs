using System.Collections;
using UnityEngine;

public class Gigante : MonoBehaviour
{
    private Animator animator;
    public GameObject PlayerMovimiento;
    [SerializeField]
    private ParticleSystem particulas;
    public AudioSource golpeGitante;
    private bool atacando;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Faces the player by scale sign. With dir.x exactly 0 it faces right.
        Vector3 dir = PlayerMovimiento.transform.position - transform.position;
        if (dir.x >= 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {

            transform.localScale = new Vector3(-1, 1, 1);
        }
        //pararlo
        if (Mathf.Abs(PlayerMovimiento.transform.position.x - transform.position.x) < 4)
        {
            // Within 4 units horizontally an Ataque starts, one at a time.
            GiganteAtaque();
        }

    }
    void GiganteAtaque()
    {
        if (!atacando)
        {
            StartCoroutine(Ataque());
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<PlayerMovimiento>() != null)
        {
            collision.transform.GetComponent<Vidas>().Daño(20, collision.GetContact(0).normal);
        }
    }
    public void ReboteEnemigo() {
        golpeGitante.Play();
        particulas.Play();
    }
    /// <summary>
    /// Clears the Ataque parameter, waits 1 second, attacks for 1 second, then clears it again.
    /// atacando stays on for the whole run.
    /// </summary>
    IEnumerator Ataque() 
    {
        atacando = true;
        animator.SetBool("Ataque", false);
        yield return new WaitForSeconds(1f);
        animator.SetBool("Ataque", true);
        yield return new WaitForSeconds(1f);
        animator.SetBool("Ataque", false);
        atacando = false;
    }
}
