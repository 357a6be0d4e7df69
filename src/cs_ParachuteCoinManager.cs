using UnityEngine;
using System.Collections.Generic;

public class cs_ParachuteCoinManager : MonoBehaviour
{ 
	[SerializeField]
	private GameObject[] coinPatternsToPool;
	[SerializeField]
	private List<GameObject> pooledCoinPatterns;

	public List<int> patternNumList;	//the list containing chosen patterns random index ,wich can be used to stop display when player lands.(Temp)

	public List<GameObject> coinSpawnPoint = new List<GameObject>();	//all the spawn points where the parachuteCoin parent transforms positions will be set to (Following method Public PickCoinPatternsAndSetPos)
	public List<GameObject> coinPatternList = new List<GameObject>();	//all the patterns.->will be pooled.
	#region Unity Method definitions
	// Use this for initialization
	void Start ()
	{
		PoolCoinPatterns();
	}
	#endregion

	/// <summary>
	/// Destroys every child of each spawn point, which is separate from the pooled patterns that
	/// ResetAllCoinPatterns parks off screen.
	/// </summary>
	public void stopCoinPattern()
	{
		for(int i = 0;i < coinSpawnPoint.Count;i++)
		{
			foreach(Transform child in coinSpawnPoint[i].transform)
			{
				Destroy(child.gameObject); 
			}
		}
	}
	#region User defined Methods
	void PoolCoinPatterns()
	{
		GameObject patternsHolder = new GameObject("CoinPatternsParent");
		patternsHolder.transform.parent = this.transform;
	
		for(int i = 0;i<coinPatternList.Count;i++)
		{	
			GameObject coinPattern = Instantiate(coinPatternList[i]);
			coinPattern.name = coinPatternList[i].name;
			// x = -1000 parks each pooled copy off screen until it is picked.
			coinPattern.transform.localPosition = new Vector2(-1000,0);

			pooledCoinPatterns.Add(coinPattern);
			coinPattern.transform.parent = patternsHolder.transform;
		}
	}	
	
	/// <summary>
	/// based on the number,display the coinPatterns. 
	/// </summary>
	public void PickCoinPatternsAndSetPos()	//this method will pick the patterns randomly based on number.
	{
		if(patternNumList.Count > 0)
		{
			patternNumList.Clear();
		}
		//chose unique random numbers.
		for(int i = 0;i<coinSpawnPoint.Count;i++)
		{
			FindRandomAndAddToList();
		}
		//position the picked patterns with respect to the number drawn.
		for(int i = 0;i<coinSpawnPoint.Count;i++)
		{
			pooledCoinPatterns[patternNumList[i]].transform.position = coinSpawnPoint[i].transform.position;	
			pooledCoinPatterns[patternNumList[i]].transform.localScale = Vector3.one;
		}

	}
	
	public void ResetAllCoinPatterns()
	{

		// Reuses the indices drawn last time; each picked pattern must have a
		// meChildPosRotRessetterAsOnStart child.
		if(patternNumList.Count > 0)
		{
			for(int i = 0;i<coinSpawnPoint.Count;i++)
			{
				pooledCoinPatterns[patternNumList[i]].GetComponentInChildren<meChildPosRotRessetterAsOnStart>().ResetToOriginalPattern();

				pooledCoinPatterns[patternNumList[i]].transform.position = new Vector3(-1000f,0f,0f);
				pooledCoinPatterns[patternNumList[i]].transform.localScale = Vector3.one;
			}
		}
	}
	#region Helper Method
	void FindRandomAndAddToList()
	{
		int radomPatternNum;
		radomPatternNum = Random.Range(0, pooledCoinPatterns.Count);

		if(patternNumList.Count > 0)
		{
			// Redraws until the index is unused, so each spawn point gets a different pattern.
			while (patternNumList.Contains(radomPatternNum))
			{	
				radomPatternNum = Random.Range(0, pooledCoinPatterns.Count);
			}
		}
		
		patternNumList.Add(radomPatternNum);
	}	
	#endregion	 	
	#endregion
}
