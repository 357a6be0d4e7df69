using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class meBase : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
}
