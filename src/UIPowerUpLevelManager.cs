using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds a power-up level, which starts at 1.
/// </summary>
public class UIPowerUpLevelManager : MonoBehaviour {

    public int currentLevel=1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
