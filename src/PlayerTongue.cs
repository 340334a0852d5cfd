/*
 * Runs the tongue as a state machine. Send() moves Idle to Send when a target is set, and Update
 * turns Send into Sending, aims once, grows the tongue each frame up to MaxDistance and then
 * shrinks it in Back. On return, a target found under the tip's Pivot is destroyed and the eating
 * animation plays. The tongue is then hidden and goes back to Idle.
 */
using UnityEngine;

public class PlayerTongue : MonoBehaviour
{
    public enum StatusTongue
    {
        Idle,

        Send,

        Sending,

        Back
    }

    public GameObject Base;
    public GameObject Inter;
    public GameObject Ext;
    public GameObject Comiendo;
    public Animator theAnimation;

    public StatusTongue Status;
    [HideInInspector]
    public GameObject Target;
    /// <summary>
    /// Current tongue length in local units; Distance is the length at which the tongue turns back.
    /// </summary>
    public float Delta = 1;
    float Distance = 10;
    public float MaxDistance = 50;
    /// <summary>
    /// The tongue moves this much per frame, so with Speed 2 and MaxDistance 50 it goes out in 25
    /// frames and comes back in 25.
    /// </summary>
    public float Speed = 2;


    // Start is called before the first frame update
    void Start()
    {

    }

    public void Send()
    {
        // Calls while the tongue is busy, or with no target, do nothing.
        if (Status == StatusTongue.Idle)
        {
            if (Target == null)
            {
                return;

            }
            Status = StatusTongue.Send;
        }
    }

    public void ResetAnims()
    {
        Status = StatusTongue.Idle;
        // Target is not cleared here.
        Delta = 0;
        theAnimation.SetTrigger("Idle");
        Base.SetActive(false);
    }

    public void Sending()
    {

        if (Target == null)
        {
            Status = StatusTongue.Idle;

            return;
        }

        // If time.timeScale == 0, game is paused    --- Disable the tongue. 
        if (Time.timeScale == 0)
        {
            return;

        }

        Base.SetActive(true);

        float hip = Vector3.Distance(Target.transform.position, Base.transform.position);
        float opo = Target.transform.position.y - Base.transform.position.y;
        // Reach is always MaxDistance, however far away the target is.
        Distance = MaxDistance;

        // conseguimos el alngulo (sen
        float angulo = Mathf.Asin(opo / hip) * Mathf.Rad2Deg;
        // The angle is asin of rise over straight-line distance, so a target 3 up and 4 across
        // gives asin(0.6), about 36.9 degrees. The angle is negated when the player faces left.
        if (this.GetComponent<Player>().transform.localScale.x >= 0)
        {
            Base.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angulo));

        }
        else
        {
            Base.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -angulo));

        }

    }


    // Update is called once per frame
    void Update()
    {

        switch (Status)
        {
            case StatusTongue.Idle:

                break;
            case StatusTongue.Send:
                // The mouse position is only logged, and aiming uses Target.
                Vector3 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                MousePos.z = 0;
                Delta = 0;

                Debug.Log("Pos:" + MousePos);

                Status = StatusTongue.Sending;
                // Sending() runs only here, so the angle stays fixed while later frames change the
                // length.
                Sending();

                break;
            case StatusTongue.Sending:
                Delta += Speed;

                if (Delta >= Distance)
                {
                    Delta = Distance;
                    Status = StatusTongue.Back;
                }

                Inter.GetComponent<SpriteRenderer>().size = new Vector2(Delta, Inter.GetComponent<SpriteRenderer>().size.y);
                Ext.transform.localPosition = new Vector3(Delta, Ext.transform.localPosition.y, Ext.transform.localPosition.z);
                break;
            case StatusTongue.Back:
                Delta -= Speed;

                if (Delta <= 0)
                {
                    Delta = 0;
                    // Transform.Find gives null when the target was not attached to Pivot, so a
                    // missed target is neither destroyed nor cleared.
                    if (Ext.transform.Find("Pivot").transform.Find(Target.name))
                    {
                        Comiendo.SetActive(true);
                        theAnimation.SetTrigger("Comiendo");
                        Destroy(Target);
                        Target = null;
                    }



                    Base.SetActive(false);
                    Status = StatusTongue.Idle;

                }

                Inter.GetComponent<SpriteRenderer>().size = new Vector2(Delta, Inter.GetComponent<SpriteRenderer>().size.y);
                Ext.transform.localPosition = new Vector3(Delta, Ext.transform.localPosition.y, Ext.transform.localPosition.z);
                break;
            default:
                break;
        }
    }
    
}
