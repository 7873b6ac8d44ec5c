using UnityEngine;
using UnityEngine.SceneManagement;

public class Veneno : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.GetComponent<PlayerMovimiento>())
        {

            // The life is lost and saved before the scene reloads, so the reloaded level starts
            // with one life fewer.
            collision.transform.GetComponent<Vidas>().Daño(20f, collision.GetContact(0).normal);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        }
    }
}
