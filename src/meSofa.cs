using UnityEngine;

/// <summary>
/// Needs VisibleOrNot on a child for ShowExplosion.
/// </summary>
public class meSofa : meProps
{
    // Use this for initialization
    public override void OnEnable()
    {
        base.OnEnable();

        if (visibleOrNot == null)
        {
            visibleOrNot = GetComponentInChildren<VisibleOrNot>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
