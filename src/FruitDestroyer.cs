using UnityEngine;

public class FruitDestroyer : MonoBehaviour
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

        if (transform.position.y < platformDestructionPoint.transform.position.y)
        {
            Destroy(gameObject);
        }
    }
}
