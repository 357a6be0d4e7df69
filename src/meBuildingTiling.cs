/*
 * Repeats this renderer's main texture yTillingValue times vertically and once horizontally, set
 * once at start.
 */
using UnityEngine;

public class meBuildingTiling : MonoBehaviour
{
    [SerializeField]
    private float yTillingValue = 1f;

    private void Start()
    {
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, yTillingValue));
    }
}
