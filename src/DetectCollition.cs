/*
 * Coin pickup: removes itself once it falls below the destruction point, and when a coloured
 * player touches it, adds money, spawns a particle burst and plays a sound.
 */
using UnityEngine;

public class DetectCollition : MonoBehaviour
{
    public GameObject platformDestructionPoint;

    private Player thePlayer;

    public GameObject coinParticlePrefab;

    // Start is called before the first frame update
    void Start()
    {
        platformDestructionPoint = GameObject.Find("PlatformDestructionPoint");
        thePlayer = FindObjectOfType<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < platformDestructionPoint.transform.position.y)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Any of the four colour tags counts, so the pickup works whatever colour the player
        // currently has.
        if (other.gameObject.tag == "Verde" || other.gameObject.tag == "Rojo" || other.gameObject.tag == "Azul" || other.gameObject.tag == "Amarillo")
        {
            GameObject scoreObject = GameObject.Find("ScoreManager");
            scoreObject.GetComponent<ScoreManager>().CollitionMoney();
            Instantiate(coinParticlePrefab, transform.position, Quaternion.identity);
            // Destroy takes effect at the end of the frame, so the sound call below still runs.
            Destroy(gameObject);
            thePlayer.contentSound.Play(2);
        }

    }

}
