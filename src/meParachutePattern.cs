using System.Collections.Generic;
using UnityEngine;

public class meParachutePattern : MonoBehaviour {

    [SerializeField] private meGameplayTrigger2 _position1;
    [SerializeField] private meBase _position2;

    [SerializeField] private float _YOffset = 3f;


    private List<GameObject> gos;


    // Use this for initialization
    void Start () {
        // The list is created but never filled.
        gos = new List<GameObject>();
	
	}
	
	



    public void SetCoinsPattern()
    {

    }

    public void DeSpawnCoinsPattern()
    {

    }
}
