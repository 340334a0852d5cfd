/*
 * A yellow platform is solid only while the player's tag is "Amarillo". It bounces the player up
 * with JumpForce when the player enters the trigger moving down or level, fires two animator
 * triggers, and plays a sound in the next Update.
 */
using UnityEngine;

public class PlatformerJumpYellow : MonoBehaviour
{
    public GameObject thePlayer;
    public float JumpForce = 15f;
    /// <summary>
    /// Set in the trigger callback and cleared at the end of every Update.
    /// </summary>
    bool bounced;
    public Animator Animation;

    // Start is called before the first frame update
    void Start()
    {
        thePlayer = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // A tag other than these four leaves the collider as it was.
        if (thePlayer.gameObject.tag == "Rojo")
        {


            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        if (thePlayer.gameObject.tag == "Azul")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        if (thePlayer.gameObject.tag == "Verde")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

        }

        if (thePlayer.gameObject.tag == "Amarillo")
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;

        }

        // True only while vertical speed is exactly JumpForce, right after this platform's bounce.
        // Only that yellow platform plays its sound.
        if (bounced && thePlayer.GetComponent<Rigidbody2D>().velocity.y == JumpForce)
        {
            GetComponent<ManagerAudio>().Play();
        }
        bounced = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {


        if (thePlayer.gameObject.tag == "Amarillo" && collision.name == "Player")
        {

            Rigidbody2D PlayerPhysics = thePlayer.GetComponent<Rigidbody2D>();
            // A rising player, with positive vertical speed, passes through without a bounce.
            if (PlayerPhysics.velocity.y <= 0 && PlayerPhysics != null)
            {
                Animation.SetTrigger("Entro");
                Animation.SetTrigger("EntroLarga");
                Vector2 vel = PlayerPhysics.velocity;

                // Only vertical speed is replaced; horizontal speed is kept.
                vel.y = JumpForce;
                PlayerPhysics.velocity = vel;
                bounced = true;
            }
        }
    }
    
}
