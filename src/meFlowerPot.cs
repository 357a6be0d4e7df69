using UnityEngine;

public class meFlowerPot : meProps {


	// Use this for initialization
    public override void OnEnable()
    {
        base.OnEnable();

        // Looks up the visibility helper lazily. ShowExplosion needs it and would throw without
        // it.
        if (visibleOrNot == null)
        {
            visibleOrNot = GetComponentInChildren<VisibleOrNot>();
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
