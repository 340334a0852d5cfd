using UnityEngine;

/// <summary>
/// Red platform: solid and bouncy only while the player's tag is "Rojo".
/// </summary>
public class PlatformerJumpRed : MonoBehaviour
{
    public GameObject thePlayer;
    public float JumpForce = 15f;
    bool bounced;
    public Animator theAnimator;

    // Start is called before the first frame update
    void Start()
    {
        thePlayer = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // The collider is set from the player's tag every frame. A tag not listed here leaves it
        // as it was.
        if(thePlayer.gameObject.tag == "Verde")
        {
            

            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        if (thePlayer.gameObject.tag == "Rojo")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;

        }

        if (thePlayer.gameObject.tag == "Azul")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        if (thePlayer.gameObject.tag == "Amarillo")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        // Holds only while vertical speed equals JumpForce exactly, right after this platform's
        // bounce set it. Only that red platform plays its sound.
        if (bounced && thePlayer.GetComponent<Rigidbody2D>().velocity.y == JumpForce)
        {
            GetComponent<ManagerAudio>().Play();
        }
        bounced = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {


        // The player is matched by name, because its tag holds the colour.
        if (thePlayer.gameObject.tag == "Rojo" && collision.name == "Player")
        {
            
            Rigidbody2D PlayerPhysics = thePlayer.GetComponent<Rigidbody2D>();
            // Only a falling or resting player is bounced. Horizontal speed is kept and only
            // vertical speed is set to JumpForce.
            if (PlayerPhysics.velocity.y <= 0 && PlayerPhysics != null)
            {
                theAnimator.SetTrigger("EntroRoja");
                theAnimator.SetTrigger("EntroRojaLarga");
                Vector2 vel = PlayerPhysics.velocity;

                vel.y = JumpForce;
                PlayerPhysics.velocity = vel;
                bounced = true;
            }
        }
    }
    
}
