/*
 * Keeps a list of copies of one prefab so they can be reused instead of created each time. Start
 * creates pooledAmount inactive copies; GetPooledObject returns the first inactive one, or adds a
 * new inactive copy when all are in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour {
    public GameObject pooledObject;
    public int pooledAmount;
    private List<GameObject> pooledObjects;
    
    // Use this for initialization
    void Start () {
        pooledObjects = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
        }
    }

    /// <summary>
    /// The object comes back inactive; the caller must activate it, or the next call returns the
    /// same object.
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
