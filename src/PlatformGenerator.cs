/*
 * Stacks platforms upward. Whenever this object sits below generatorPoint, it takes the next pool
 * in a fixed rotation and places that pool's platform in the pool's column, a random gap above the
 * previous one. It then moves itself to the new platform's top. Each platform's vertical extent is
 * its prefab's BoxCollider2D x size, read once in Start.
 */
using UnityEngine;

public class PlatformGenerator : MonoBehaviour

{
    public Transform generatorPoint;

    public float distanceBetween;
    private float platformWidth;

    public float distanceBetweenMin;
    public float distanceBetweenMax;

    private float[] platformWidths;



    public ObjectPooler[] theObjectPools;

    private int platformSelector = 1;

    private float minHeight;
    public Transform maxHeightPoint;
    private float maxHeight;
    public float maxHeightChange;
    private float platformX;


    // Start is called before the first frame update
    void Start()
    {
        // Starting at 5 makes the first platform come from pool 0, and pools then follow 0 to 5 in
        // turn, so theObjectPools needs at least six entries.
        platformSelector = 5;
        platformWidths = new float[theObjectPools.Length];
        for (int i = 0; i < theObjectPools.Length; i++)
        {
            platformWidths[i] = theObjectPools[i].pooledObject.GetComponent<BoxCollider2D>().size.x;
        }

        minHeight = transform.position.x;
        maxHeight = maxHeightPoint.position.x;

    }

    // Update is called once per frame
    void Update()
    {
        // At most one platform is made per frame, so a generator far below the point catches up
        // over several frames.
        if (transform.position.y < generatorPoint.position.y)
        {
            // Unity's float Random.Range can return either bound.
            distanceBetween = Random.Range(distanceBetweenMin, distanceBetweenMax);

            // Each pool has a fixed column for platformX: pool 1 at -3, 2 at 3,
            // 3 at 2.5, 4 and 5 at -2.5, 0 at 3.
            if(platformSelector == 0)
            {
                platformSelector = 1;
                platformX = -3f;
            }
            else if (platformSelector == 1)
            {
                platformSelector = 2;
                platformX = 3f;
            }
            else if (platformSelector == 2)
            {
                platformSelector = 3;
                platformX = 2.5f;
            }
            else if (platformSelector == 3)
            {
                platformSelector = 4;
                platformX = -2.5f;
            }
            else if (platformSelector == 4)
            {
                platformSelector = 5;
                platformX = -2.5f;
            }
            else
            {
                platformSelector = 0;
                platformX = 3f;
            }

            // This step adds half the width plus the gap. With width 2 and gap 1.5 from y = 10,
            // the platform centre lands at 12.5, and the step below then leaves the generator at
            // 13.5.
            transform.position = new Vector3(platformX, transform.position.y + (platformWidths[platformSelector] / 2) + distanceBetween, transform.position.z);
            

             GameObject newPlatform = theObjectPools[platformSelector].GetPooledObject();

            newPlatform.transform.position = transform.position;
            newPlatform.transform.rotation = transform.rotation;
            newPlatform.SetActive(true);

            transform.position = new Vector3(transform.position.x , transform.position.y + (platformWidths[platformSelector] / 2), transform.position.z);

        }


    }
}
