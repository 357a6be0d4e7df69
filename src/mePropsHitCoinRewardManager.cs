/*
 * Spawns coins around a destroyed prop's position from a pool filled in Start. Each coin is
 * flagged as a prop reward and given the explosion point. When the pool runs out, new coins are
 * instantiated, and coins come back through AddBackToList.
 */
using System.Collections.Generic;
using UnityEngine;

public class mePropsHitCoinRewardManager : MonoBehaviour
{
    public mePlayer player;

    [SerializeField]
    private GameObject coin;

    [SerializeField]
    private int noOfCoinsToPool;

    [SerializeField]
    private List<GameObject> pooledCoins;


    void Start()
    {
        PoolCoins();
    }

    public void ActivateCoinsToBeAttractedTowardsPlayer(int _amountOfCoins, Vector2 _propExplosionPoint)
    {
        GameObject coinToBeActivated = null;
        for (int i = 0; i < _amountOfCoins; i++)
        {
            // Takes coins from the front of the pool; once it is empty, each further coin is a new
            // instance added beyond noOfCoinsToPool.
            if (pooledCoins.Count > 0)
            {
                coinToBeActivated = pooledCoins[0];
                pooledCoins.RemoveAt(0);
            }
            else
            {
                coinToBeActivated = Instantiate(coin);
                coinToBeActivated.name = "Coin";
                coinToBeActivated.transform.parent = transform;
            }

            coinToBeActivated.GetComponent<meCoin>().thisCoinAsPropsReward = true;
            coinToBeActivated.GetComponent<meCoin>().propsDestructionPoint = _propExplosionPoint;
            coinToBeActivated.SetActive(true);
            // Each coin lands up to one unit off the explosion point on each axis.
            coinToBeActivated.transform.position = new Vector2(_propExplosionPoint.x + Random.Range(-1f, 1f), _propExplosionPoint.y + Random.Range(-1f, 1f));
        }
    }

    /// <summary>
    /// Appends the coin to the end of the pool; it is not deactivated here.
    /// </summary>
    public void AddBackToList(GameObject _coin)
    {
        pooledCoins.Add(_coin);
    }

    private void PoolCoins()
    {
        // Replaces any list set in the Inspector with noOfCoinsToPool inactive coins parented to
        // this object.
        pooledCoins = new List<GameObject>(noOfCoinsToPool);
        for (int i = 0; i < noOfCoinsToPool; i++)
        {
            GameObject pooledCoin = Instantiate(coin);
            pooledCoin.name = "Coin";
            pooledCoin.transform.parent = transform;
            pooledCoin.SetActive(false);
            pooledCoins.Add(pooledCoin);
        }
    }
}
