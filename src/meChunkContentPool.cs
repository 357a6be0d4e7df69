/*
 * Keeps inactive, named copies of prefabs as children of this object and hands them out by name.
 * On Start, PoolItems pre-creates amountToPool copies for each Items entry. GetRequiredGameObject
 * takes a matching copy out of the list, or instantiates a fresh inactive one when none is left.
 * AddToPooledList puts an object back into the list that GetRequiredGameObject draws from.
 */
using UnityEngine;
using System.Collections.Generic;

public class meChunkContentPool : MonoBehaviour
{
    [HideInInspector]
    public mePropsHitCoinRewardManager propsHitCoinRewardManager;
    public mePCG_ChunkController pcgChunkController;
    public Items[] items;
    public List<GameObject> pooledItemsList;

    void Start()
    {
        propsHitCoinRewardManager = (mePropsHitCoinRewardManager)FindObjectOfType(typeof(mePropsHitCoinRewardManager));
        PoolItems();
    }

    void Update()
    {
    }

    /// <summary>
    /// Matching is by exact name, which works because every copy is renamed to its prefab's name.
    /// It returns null only when no prefab in items has that name. Removing inside the foreach is
    /// fine because the method returns at once.
    /// </summary>
    public GameObject GetRequiredGameObject(string _gameObjectName)
    {
        foreach (GameObject pooledItem in pooledItemsList)
        {
            if (pooledItem.name.Equals(_gameObjectName))
            {
                pooledItemsList.Remove(pooledItem);
                return pooledItem;
            }
        }

        foreach (Items item in items)
        {
            if (item.gameobject.name == _gameObjectName)
            {
                GameObject newItem = Instantiate<GameObject>(item.gameobject);
                newItem.name = item.gameobject.name;
                newItem.transform.parent = transform;
                newItem.transform.localPosition = Vector3.zero;
                newItem.SetActive(false);
                return newItem;
            }
        }

        return null;
    }

    void PoolItems()
    {
        pooledItemsList = new List<GameObject>();

        foreach (Items item in items)
        {
            for (int i = 0; i < item.amountToPool; i++)
            {
                GameObject pooledItem = Instantiate<GameObject>(item.gameobject);
                pooledItem.name = item.gameobject.name;
                pooledItem.transform.parent = transform;
                pooledItem.transform.localPosition = Vector3.zero;
                pooledItem.SetActive(false);
                AddToPooledList(pooledItem);
            }
        }
    }

    public void AddToPooledList(GameObject _gameObject)
    {
        pooledItemsList.Add(_gameObject);
    }
}

[System.Serializable]
public class Items
{
    public string name;
    public GameObject gameobject;
    public int amountToPool;
}
