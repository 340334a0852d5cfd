/*
 * Keeps a reusable set of copies of one prefab. Start makes pooledAmount inactive copies and also
 * registers each with dfMngRef.leavesObjects. GetPooledObject hands out an inactive copy and grows
 * the list when every copy is in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour
{
    public GameObject pooledObject;
    public int pooledAmount;
    public DifficultyManager dfMngRef;
    
    List<GameObject> pooledObjects;

    void Start()
    {
        pooledObjects = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
            dfMngRef.leavesObjects.Add(obj);
        }
    }

    /// <summary>
    /// The returned object is still inactive, and activating it is what marks it as taken. Copies
    /// made here are not added to leavesObjects.
    /// </summary>
    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        GameObject obj = Instantiate(pooledObject);
        obj.SetActive(false);
        pooledObjects.Add(obj);
        return obj;
    }

}
