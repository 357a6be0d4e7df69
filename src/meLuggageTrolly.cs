using UnityEngine;

public class meLuggageTrolly : meProps
{
    [SerializeField]
    private Transform luggageBoxesParent;

    public override void OnEnable()
    {
        base.OnEnable();

        if (visibleOrNot == null)
        {
            visibleOrNot = GetComponentInChildren<VisibleOrNot>();
        }

        // The boxes are hidden while the trolley spawns, and shown again one second later under
        // the trolley.
        luggageBoxesParent.gameObject.SetActive(false);
        // re-Parenting after 1 sec is to position luggagebaseParent which is stuck in the window coz of explosive wall while objects are being spawned as child of floorInteractable
        Invoke("ReparentAgain", 1f);
    }

    private void ReparentAgain()
    {
        luggageBoxesParent.parent = transform;
        luggageBoxesParent.gameObject.SetActive(true);
    }
}
