/*
 * Clicking a fruit turns the player toward it and, when the tongue is free, makes it the tongue's
 * target. When the tongue tip touches this fruit on its way out, the fruit's tag picks the
 * player's new colour. The fruit is then attached to the tip and the tongue is sent back, so the
 * fruit travels back with it.
 */
using UnityEngine;

public class PickUpFruit : MonoBehaviour
{
    Player thePlayer;

    // Start is called before the first frame update
    void Start()
    {
        thePlayer = FindObjectOfType<Player>();

    }

    private void OnMouseDown()
    {
        // The sign of the player's x scale is its facing, and non-negative means facing right. The
        // scale is flipped when the player faces right with the fruit at or left of it, or faces
        // left with the fruit strictly to its right.
        if (thePlayer.transform.localScale.x >= 0)
        {
            if (this.transform.position.x <= thePlayer.transform.position.x) 
            {
                Vector3 tmp = thePlayer.transform.localScale;
                tmp.x = thePlayer.transform.localScale.x * -1;
                thePlayer.transform.localScale = tmp;
            }
        }
        else
        {
            if (this.transform.position.x > thePlayer.transform.position.x)
            {
                Vector3 tmp = thePlayer.transform.localScale;
                tmp.x = thePlayer.transform.localScale.x * -1;
                thePlayer.transform.localScale = tmp;
            }
        }
            // A tongue that already has a target ignores the click.
            if (thePlayer.GetComponent<PlayerTongue>().Target == null )
            {
                thePlayer.GetComponent<PlayerTongue>().Target = gameObject;
                thePlayer.GetComponent<PlayerTongue>().Send();
            }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The PlayerTongue sits three parents above the tip's collider, and only the current
        // target of an outgoing tongue is caught. A fruit with none of the three tags below is
        // left alone.
        if (collision.name == "TongueExt" &&
            collision.transform.parent.transform.parent.transform.parent.GetComponent<PlayerTongue>().Status == PlayerTongue.StatusTongue.Sending &&
            gameObject.Equals(collision.transform.parent.transform.parent.transform.parent.GetComponent<PlayerTongue>().Target))
        {
            if (this.tag == "FrutaRoja")
            {
                thePlayer.contentSound.Play(1);
                thePlayer.ChangeSpriteRed();

                // The fruit keeps its world position and becomes a child of the tip's Pivot, where
                // PlayerTongue later looks it up by name to destroy it.
                transform.SetParent(collision.transform.Find("Pivot").transform, true);
                collision.transform.parent.transform.parent.transform.parent.GetComponent<PlayerTongue>().Status = PlayerTongue.StatusTongue.Back;

            }
            else if (this.tag == "FrutaAzul")
            {
                thePlayer.contentSound.Play(1);
                thePlayer.ChangeSpriteBlue();

                transform.SetParent(collision.transform.Find("Pivot").transform, true);
                collision.transform.parent.transform.parent.transform.parent.GetComponent<PlayerTongue>().Status = PlayerTongue.StatusTongue.Back;

            }
            else if (this.tag == "FrutaAmarilla")
            {
                thePlayer.contentSound.Play(1);
                thePlayer.ChangeSpriteYellow();

                transform.SetParent(collision.transform.Find("Pivot").transform, true);
                collision.transform.parent.transform.parent.transform.parent.GetComponent<PlayerTongue>().Status = PlayerTongue.StatusTongue.Back;
            }
        }
    }
}
