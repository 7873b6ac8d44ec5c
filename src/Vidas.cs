/*
 * Tracks the hero's lives, saves them in PlayerPrefs under "vida" so they survive reloads, and
 * shows them with three heart objects. Damage removes one life unless PlayerMovimiento.inmune is
 * set, then starts immunity; the two-argument version also knocks the hero back and takes away
 * control. Healing adds one life, up to 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Vidas : MonoBehaviour
{

    public GameObject[] corazones;
    private int corazon;

    public int vida;
    private float daño;

    private Animator animator;
    private PlayerMovimiento movimientoJugador;


    // Start is called before the first frame update
    void Start()
    {
        vida = corazones.Length;

        // The heart count is only the default: a saved value takes precedence, so a reloaded scene
        // keeps the lives that were left.
        vida = PlayerPrefs.GetInt("vida", vida);

        animator = GetComponent<Animator>();

        movimientoJugador = GetComponent<PlayerMovimiento>();
        VerificarVida();
    }

    // Update is called once per frame
    void Update()
    {
        // Below 1 life the hero dies: no movement and immune.
        if (vida < 1)
        {
            MuerePlayer();
           
        }
        

    }
    /// <summary>
    /// Uses heart indices 0 to 2, so corazones needs at least three entries. A vida above 3 changes
    /// no heart.
    /// </summary>
    private void VerificarVida()
    {
        if(vida<1)
        {
            corazones[0].SetActive(false);
            corazones[1].SetActive(false);
            corazones[2].SetActive(false);
        }
        if(vida==1)
        {
            corazones[0].SetActive(true);
            corazones[1].SetActive(false);
            corazones[2].SetActive(false);
        }
        if(vida==2)
        {
            corazones[0].SetActive(true);
            corazones[1].SetActive(true);
            corazones[2].SetActive(false);
        }
        if(vida==3)
        {
            corazones[0].SetActive(true);
            corazones[1].SetActive(true);
            corazones[2].SetActive(true);
        }
    }
    /// <summary>
    /// posicion goes to Rebote as the knockback direction, and Control and invulnerable then start
    /// the loss-of-control and immunity timers.
    /// </summary>
    public void Daño(float daño, Vector2 posicion)
    {
        if (movimientoJugador.inmune == false)
        {
            vida--;
            movimientoJugador.Rebote(posicion);
            movimientoJugador.Control();
            movimientoJugador.invulnerable();
            PlayerPrefs.SetInt("vida", vida);
            VerificarVida();
          
        }
        else
        {
            Debug.Log("es inmune");
        }
    }
    public void Daño()
    {
        if (movimientoJugador.inmune == false)
        {
            vida--;
            movimientoJugador.invulnerable();
            PlayerPrefs.SetInt("vida", vida);
            VerificarVida();
           

        }
        else
        {
            Debug.Log("es inmune");
        }
    }

    /// <summary>
    /// Capped at 3 to match the three hearts; at 3 a heal does nothing and nothing is saved.
    /// </summary>
    public void Curar()
    {
        if (vida<3)
        {
            vida++;
            PlayerPrefs.SetInt("vida", vida);
            VerificarVida();
        }
    }

    public void MuerePlayer()
    {
         movimientoJugador.QuijoteMuere();
    }
    public void VivePlayer()
    {
        movimientoJugador.QuijoteVivo();

    }



}
