/*
 * Moves the camera up to the target's height whenever the target climbs above it, running after
 * Update; it never moves down or sideways.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void LateUpdate()
    {
    
        if(target.position.y > (transform.position.y))
        {
            Vector3 camerapos = new Vector3(transform.position.x, target.position.y , transform.position.z );
            transform.position = camerapos;
        }
    }
}
