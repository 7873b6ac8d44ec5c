using UnityEngine;

public class Camara : MonoBehaviour
{
    public GameObject Player;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()

    {
        // Tracks the player horizontally only; height and depth keep their scene values.
        Vector3 Posicion = transform.position;
        Posicion.x = Player.transform.position.x;
        transform.position = Posicion;
    }
}
