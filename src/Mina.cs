/*
 * A mine that, one second after the Player enters its trigger, plays a sound and shows a spike
 * object for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mina : MonoBehaviour
{
    public BoxCollider2D boxCollider;
    public AudioSource clip1;

    [SerializeField]
    public GameObject pincho;

    // Start is called before the first frame update
    void Start()
    {
        boxCollider = GetComponent<BoxCollider2D>();

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StartCoroutine(Salida());
        }
    }

    IEnumerator Salida()
    {
        yield return new WaitForSeconds(1);
        clip1.Play();
        pincho.active = true;
        // The trigger is off while the spike is out, so the mine cannot restart until it resets.
        boxCollider.enabled = false;
        yield return new WaitForSeconds(1);
        pincho.active = false;
        boxCollider.enabled = true;
    }
}
