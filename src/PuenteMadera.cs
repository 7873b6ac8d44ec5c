/*
 * A crumbling bridge. When something with PlayerMovimiento collides, it plays sounds and runs
 * caida. That coroutine shows actPuente for 1.5 s, then actDestruir with the collider disabled for
 * 3 s, then re-enables the collider and returns to actQuieto.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuenteMadera : MonoBehaviour
{
    private BoxCollider2D boxCollider;
    public AudioSource clip1;
    [SerializeField] private AudioClip p1, p2;

    private Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        boxCollider = GetComponent<BoxCollider2D>();
        animator = GetComponent<Animator>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.GetComponent<PlayerMovimiento>())
        {
            clip1.Play();
            StartCoroutine(caida(collision));
            clip1.PlayOneShot(p2);
        }
    }
    IEnumerator caida(Collision2D collision)
    {
        animator.SetBool("actPuente", true);
        animator.SetBool("actDestruir", false);
        animator.SetBool("actQuieto", false);
        yield return new WaitForSeconds(1.5f);
        animator.SetBool("actDestruir", true);
        animator.SetBool("actPuente", false);
        animator.SetBool("actQuieto", false);
        // With the collider off, bodies fall through; the bridge is solid again 4.5 s after the
        // contact.
        boxCollider.enabled = false;
        yield return new WaitForSeconds(3);
        boxCollider.enabled = true;      
        animator.SetBool("actQuieto", true);
        animator.SetBool("actPuente", false);
        animator.SetBool("actDestruir", false);
    }
}
