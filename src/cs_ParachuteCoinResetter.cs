/*
 * Reactivates every listed child coin each time this component is enabled, so coins hidden earlier
 * show again when the object is reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class cs_ParachuteCoinResetter : MonoBehaviour
{
	public List<GameObject> childCoin = new List<GameObject>();

	// Use this for initialization
	public  void OnEnable ()
	{
		for(int i = 0;i<childCoin.Count;i++)
		{
			childCoin[i].SetActive(true);
		}
	}

	void OnDisable()
	{
		for(int i = 0;i<childCoin.Count;i++)
		{
		}
	}

}
