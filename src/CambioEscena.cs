/*
 * On contact with the player, it stores playerPosicion in the shared ValorVector asset and then
 * loads the scene named cargarEscena.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioEscena : MonoBehaviour
{
    public string cargarEscena;
    public Vector2 playerPosicion;
    public ValorVector nuevaPosicion;
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<PlayerMovimiento>() != null) {
            // This is written before LoadScene, so the asset already holds the value when the new
            // scene starts.
            nuevaPosicion.inicialVector = playerPosicion;
            SceneManager.LoadScene(cargarEscena);
        }
        
    }
    
}
