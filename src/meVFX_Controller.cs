/*
 * Pools effect instances by prefab name: Start makes amountToPool inactive clones per VFXObject
 * entry, parked under a new VFXPool object, and PlayEffects hands one out at a position. Awake
 * publishes the component to a static field so PlayEffects can be called from anywhere, but the
 * pools exist only after Start. Finished effects return through PoolObject, which finds their pool
 * by matching the object's name to a prefab name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class meVFX_Controller : MonoBehaviour
{
    public static meVFX_Controller vfxController;

    [SerializeField]
    private VFXObject[] vfxObjectPrefabs;

    private GameObject containerObject;

    [SerializeField]
    private List<GameObject>[] pooledObjects;

    private void Awake()
    {
        vfxController = this;
    }

    private void Start()
    {
        containerObject = new GameObject("VFXPool");
        // Index i of pooledObjects is the pool for vfxObjectPrefabs[i].
        pooledObjects = new List<GameObject>[vfxObjectPrefabs.Length];

        int poolIndex = 0;

        foreach (VFXObject obj in vfxObjectPrefabs)
        {
            pooledObjects[poolIndex] = new List<GameObject>();

            for (int i = 0; i < obj.amountToPool; i++)
            {
                GameObject clone = Instantiate(obj.vfxPrefab);
                // Dropping the (Clone) suffix lets PoolObject match the clone to its prefab.
                clone.name = obj.vfxPrefab.name;
                PoolObject(clone);
            }
            poolIndex++;
        }
    }

    /// <summary>
    /// Play A VFX
    /// </summary>
    /// <param name="effectName">VFX Name</param>
    /// <param name="pos">Spawn Position</param>
    /// <returns></returns>
    public static GameObject PlayEffects(string effectName, Vector2 pos)
    {
        GameObject effect = vfxController.GetObjectForType(effectName, false);

        if (effect != null)
        {
            effect.transform.position = pos;
        }
        return effect;
    }

    GameObject GetObjectForType(string objectName, bool onlyPooled)
    {
        for (int i = 0; i < vfxObjectPrefabs.Length; i++)
        {
            GameObject prefab = vfxObjectPrefabs[i].vfxPrefab;
            if (prefab.name == objectName)
            {
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];
                    // Taking from the front while PoolObject appends to the back hands out the
                    // longest-idle instance first.
                    pooledObjects[i].RemoveAt(0);
                    pooledObject.transform.parent = null;
                    pooledObject.SetActive(true);

                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    // This fresh instance keeps Unity's (Clone) name suffix, so PoolObject will
                    // not recognise it later.
                    return Instantiate(vfxObjectPrefabs[i].vfxPrefab);
                }

                // The first prefab with a matching name ends the search, even when it yields
                // nothing.
                break;
            }
        }
        return null;
    }

    public void PoolObject(GameObject obj)
    {
        for (int i = 0; i < vfxObjectPrefabs.Length; i++)
        {
            if (vfxObjectPrefabs[i].vfxPrefab.name == obj.name)
            {
                obj.SetActive(false);
                obj.transform.parent = containerObject.transform;
                pooledObjects[i].Add(obj);
                return;
            }
        }
    }
}

/// <summary>
/// Matching elsewhere uses vfxPrefab.name, not the name field.
/// </summary>
[System.Serializable]
public class VFXObject
{
    public string name;
    public GameObject vfxPrefab;
    public int amountToPool;
}
