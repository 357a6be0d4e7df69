/*
 * Keeps an inspector-assigned array of child transforms; meResetter recognises this component when
 * it recycles spawned groups.
 */
using UnityEngine;

public class mePropsGroupParent : MonoBehaviour {

    [SerializeField]
    private Transform[] childTransforms;

	// Use this for initialization
	void OnEnable () {

        foreach (var item in childTransforms)
        {
        }
		
	}
	
	void Start () {
		
	}
}
