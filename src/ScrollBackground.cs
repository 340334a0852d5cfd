/*
 * Endless vertical parallax for one group of background tiles. Once IsWork is set, each frame the
 * parent moves up by the camera's y change times paralaxSpeed. When the camera nears the highest
 * tile, the lowest tile is moved above it. leftIndex and rightIndex mark the lowest and highest
 * tiles in a ring over the children, and Reset restores the positions saved in Start.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour
{
    public float backgroundSize;
    public float paralaxSpeed;

    private Transform cameraTransform;
    private Transform[] layers;
    private int leftIndex;
    private int rightIndex;
    private float lastCameraY;
    private float viewZone = 10f;
    private Vector3[] PosChild;
    public bool IsWork = false;
    // Start is called before the first frame update
    void Start()
    {
        cameraTransform = Camera.main.transform;
        lastCameraY = cameraTransform.position.y;
        layers = new Transform[transform.childCount];
        PosChild = new Vector3[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            layers[i] = transform.GetChild(i);
            PosChild[i] = transform.GetChild(i).transform.position;
        }

        leftIndex = 0;
        rightIndex = layers.Length - 1;
    }

    /// <summary>
    /// Needs Start to have run first, since it uses the camera and the arrays set there.
    /// </summary>
    public void Reset()
    {
        lastCameraY = cameraTransform.position.y;
        for (int i = 0; i < PosChild.Length; i++)
        {
            layers[i].transform.position = PosChild[i];
        }
        leftIndex = 0;
        rightIndex = layers.Length - 1;
    }
    // Update is called once per frame
    void Update()
    {
        if (IsWork == true)
        {
            float deltaY = cameraTransform.position.y - lastCameraY;
            // Example: with paralaxSpeed 0.5 and the camera rising 2, the group rises 1, so on
            // screen it drifts down 1.
            transform.position += Vector3.up * (deltaY * paralaxSpeed);
            lastCameraY = cameraTransform.position.y;

            // Wraps a layer once the camera gets within viewZone (10) units of the top layer's y,
            // so the camera never sees past the last tile.
            if (cameraTransform.position.y > (layers[rightIndex].transform.position.y - viewZone))
            {
                ScrollUp();
            }
        }
    }

    private void ScrollUp()
    {
        // Sets a world position with x and z at 0, one backgroundSize above the top tile. With 3
        // tiles, tile 0 goes above tile 2; then tile 0 is the top and tile 1 the bottom.
        layers[leftIndex].position = Vector3.up * (layers[rightIndex].position.y + backgroundSize);
        rightIndex = leftIndex;
        leftIndex++;
        if (leftIndex == layers.Length)
        {
            leftIndex = 0;
        }
    }
}
