using UnityEngine;

/// <summary>
/// Blue platform: solid and bouncy only while the player's tag is "Azul".
/// </summary>
public class PlatformerJumpBlue : MonoBehaviour
{
    public GameObject thePlayer;
    public float JumpForce = 15f;
    bool bounced;
    public Animator theAnimation;

    // Start is called before the first frame update
    void Start()
    {
        thePlayer = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // The collider is set from the player's tag every frame. Any tag not listed here leaves it
        // as it was.
        if(thePlayer.gameObject.tag == "Rojo") 
        {


            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        if (thePlayer.gameObject.tag == "Azul")
        {


            gameObject.GetComponent<BoxCollider2D>().enabled = true;

        }

        if (thePlayer.gameObject.tag == "Verde")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        if (thePlayer.gameObject.tag == "Amarillo")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        // This holds only in the frame after this platform's bounce, while the player's vertical
        // speed is still exactly JumpForce. Only the platform that bounced plays its sound.
        if (bounced && thePlayer.GetComponent<Rigidbody2D>().velocity.y == JumpForce)
        {
            GetComponent<ManagerAudio>().Play();
        }
        bounced = false;
    }

    
    private void OnTriggerEnter2D(Collider2D collision)
    {


        // The player is matched by object name, because its tag carries the colour.
        if (thePlayer.gameObject.tag == "Azul" && collision.name == "Player")
        {

            
            Rigidbody2D PlayerPhysics = thePlayer.GetComponent<Rigidbody2D>();
            // Bounces only when the player is falling or still, so passing up through the platform
            // does not relaunch it. Only vertical speed is replaced; tilt keeps the horizontal
            // speed.
            if (PlayerPhysics.velocity.y <= 0 && PlayerPhysics != null)
            {
                theAnimation.SetTrigger("EntroAzul");
                theAnimation.SetTrigger("EntroLargaAzul");
                Vector2 vel = PlayerPhysics.velocity;

                vel.y = JumpForce;
                PlayerPhysics.velocity = vel;
                bounced = true;
            }
        }
    }

}
