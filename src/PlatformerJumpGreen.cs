/*
 * While the player carries the "Verde" tag, any body that hits this platform is bounced by having
 * its upward speed set to JumpForce.
 */
using UnityEngine;

public class PlatformerJumpGreen : MonoBehaviour
{
    public GameObject thePlayer;
    public float JumpForce = 15f;

    // Start is called before the first frame update
    void Start()
    {
        thePlayer = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {


        if (thePlayer.gameObject.tag == "Verde")
        {

            if (collision.relativeVelocity.y <= 0)
            {
                // The body comes from the colliding object, not from thePlayer, and it is changed
                // only when the contact's relative vertical velocity is zero or below.
                Rigidbody2D PlayerPhysics = collision.collider.GetComponent<Rigidbody2D>();
                if (PlayerPhysics != null)
                {

                    Vector2 vel = PlayerPhysics.velocity;

                    vel.y = JumpForce;
                    PlayerPhysics.velocity = vel;
                }

            }

        }
    }
}
