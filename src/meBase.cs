using UnityEngine;
using UnityEngine.CrossPlatformInput;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using DG.Tweening;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class meBase : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
}
