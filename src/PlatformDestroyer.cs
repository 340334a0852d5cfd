using UnityEngine;

public class PlatformDestroyer : MonoBehaviour
{
    public GameObject platformDestructionPoint;
    

    // Start is called before the first frame update
    void Start()
    {
        platformDestructionPoint = GameObject.Find("PlatformDestructionPoint");
    }

    // Update is called once per frame
    void Update()
    {
        // Platforms that drop below the destruction point are deactivated rather than destroyed,
        // which makes them available to their pool again.
        if (transform.position.y < platformDestructionPoint.transform.position.y)
        {
            gameObject.SetActive(false);
        }
    }
}
