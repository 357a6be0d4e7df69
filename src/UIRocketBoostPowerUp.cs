using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Holds a power-up level manager and a list of level objects set in the inspector.
/// </summary>
public class UIRocketBoostPowerUp : MonoBehaviour {

	#region inspector Parameters

	[SerializeField]
	private UIPowerUpLevelManager _powerUpLevelManager;
	[SerializeField]
	private List<GameObject> _levels = new List<GameObject>();

	#endregion
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
