/*
 * On entering its animator state, turns the Molino to face its player and spawns the habilidad
 * prefab near that player.
 */
using UnityEngine;

public class LanzaAspas : StateMachineBehaviour
{
    [SerializeField]
    private GameObject habilidad;

    [SerializeField]
    private float offsetY;

    private Molino molino;
    private Transform jugador;
    public GameObject AspasPrefab;


    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        molino = animator.GetComponent<Molino>();
        jugador = molino.jugador;
        molino.MirarJugador();

        // For example, a player at (3, 1) with offsetY 4 spawns it at (3, 5).
        Vector2 posicion = new Vector2(jugador.position.x, jugador.position.y + offsetY);
        Instantiate(habilidad, posicion, Quaternion.identity);
    }
}
