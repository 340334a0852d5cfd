/*
 * Spawns a row of three fruits every second and a coin every twelve seconds at the spawn points,
 * keeping each clone in a list so GameManager can clear them on restart. Each fruit row places the
 * three fruit prefabs at three different points, and each coin goes to a point other than the
 * previous coin's.
 */
using System.Collections.Generic;
using UnityEngine;

public class FruitSpawn : MonoBehaviour
{
    public Transform[] SpawnPoints;
    public GameObject[] Fruits;

    public GameObject money;
    int randomSpawnPoints = 0, randomFruits = 0;
    int randomMoney;
    public static bool spawnedAllowed;
    int check1 = 0;
    int check2 = 0;
    int randomSpawnPoints2;
    int check3;
    int check4;
    [HideInInspector]
    public List<GameObject> ListFruits;
    [HideInInspector]
    public List<GameObject> listMoney;


    //0 Libre
    //1 Ocupado
    int[] positionsEmpty = new int[3];

    private void Awake()
    {
        ListFruits = new List<GameObject>();
        listMoney = new List<GameObject>();
    }
    // Start is called before the first frame update
    void Start()
    {
        spawnedAllowed = true;
        InvokeRepeating("SpawnAFruit", 0.4f, 1f);
        InvokeRepeating("SpawnMoney", 12f, 12f);
    }

    public void RestartInvokeR()
    {
        InvokeRepeating("SpawnAFruit", 0.4f, 1f);
        InvokeRepeating("SpawnMoney", 12f, 12f);
    }
    void SpawnAFruit()
    {
        for (var i = 0; i < 3; i++)
        {
            switch (i)
            {
                case 0:
                case 1:
                    // check1 starts equal to randomSpawnPoints, so this rerolls until it differs
                    // from the previous pick: for fruit 0 that rules out point 0, for fruit 1 it
                    // rules out fruit 0's point.
                    while (randomSpawnPoints == check1)
                    {
                        check1 = Random.Range(0, SpawnPoints.Length);

                    }
                    randomSpawnPoints = check1;

                    positionsEmpty[check1] = 1;

                    GameObject CloneFruitSpawn = Instantiate(Fruits[i], SpawnPoints[randomSpawnPoints].position,
                        Quaternion.identity);

                    ListFruits.Add(CloneFruitSpawn);
                    break;
                // The third fruit takes the first slot among 0, 1 and 2 still marked free.
                // Example: fruits 0 and 1 at points 2 and 0 put fruit 2 at point 1.
                case 2:
                    GameObject CloneFruitSpawn2 = null;
                    if (positionsEmpty[0] == 0)
                    {
                        CloneFruitSpawn2 = Instantiate(Fruits[i], SpawnPoints[0].position,
                      Quaternion.identity);
                    }
                    else if (positionsEmpty[1] == 0)
                    {
                        CloneFruitSpawn2 = Instantiate(Fruits[i], SpawnPoints[1].position,
                Quaternion.identity);
                    }
                    else if (positionsEmpty[2] == 0)
                    {
                        CloneFruitSpawn2 = Instantiate(Fruits[i], SpawnPoints[2].position,
                Quaternion.identity);
                    }

                    ListFruits.Add(CloneFruitSpawn2);

                    break;
            }

        }

        for (var i = 0; i < 3; i++)
        {
            positionsEmpty[i] = 0;
        }
        // Resetting both to 0 makes the first reroll of the next row run again.
        randomSpawnPoints = 0;
        check1 = 0;


    }


    void SpawnMoney()
    {

        // randomSpawnPoints2 equals check3 on entry, so this rerolls until the point differs from
        // the previous coin's; on the first call it excludes point 0.
        while (randomSpawnPoints2 == check3)
        {
            check3 = Random.Range(0, SpawnPoints.Length);
        }
        randomSpawnPoints2 = check3;
        GameObject CloneSpawnMoney = Instantiate(money, SpawnPoints[randomSpawnPoints2].position,
            Quaternion.identity);

        listMoney.Add(CloneSpawnMoney);
    }


}
