/*
 * Holds the coin count as a singleton. It raises the static OnCoinsUpdated event on every
 * assignment to Coins, and once in Start so that listeners show the initial value.
 */
using UnityEngine;

public class meGameDataManager : MonoBehaviour
{	
private static meGameDataManager _instance = null;

public int _coins = 100000;

public delegate void OnCoinsUpdate ();
public static event OnCoinsUpdate OnCoinsUpdated;	

public static meGameDataManager Instance 
{
get 
{
	return _instance;
}
}

public int Coins
    {
        get { return _coins; }

        // The event fires even when the new value equals the old one.
        set 
		{ _coins = value;
		if(OnCoinsUpdated != null)
        OnCoinsUpdated();
        }
    }

void Awake () 
{
	// A second instance destroys its whole GameObject and keeps the first instance.
	if (_instance == null) 
	{
		_instance = this;
	} 

	else {
		GameObject.Destroy (this.gameObject);
	}
}

void Start()
{
    if(OnCoinsUpdated != null)
    OnCoinsUpdated();
}  
}
