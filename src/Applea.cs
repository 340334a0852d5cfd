/*
 * Makes this object stick to the tongue tip it touches by reparenting it under the tip's Pivot,
 * then sends the tongue back.
 */
using UnityEngine;

public class Applea : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "TongueExt")
        {
            transform.SetParent(collision.transform.Find("Pivot").transform, true);
            collision.transform.parent.transform.parent.transform.parent.GetComponent<PlayerTongue>().Status = PlayerTongue.StatusTongue.Back;
        }
    }
}
