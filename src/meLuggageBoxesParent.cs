/*
 * Starts the fade-out on every inspector-assigned luggage box when DecreaseSmallBoxesAlpha is
 * called.
 */
using UnityEngine;

public class meLuggageBoxesParent : MonoBehaviour {

    [SerializeField]
    private meLuggageTrollyBoxes[] luggageTrollyBoxes;

    public void DecreaseSmallBoxesAlpha()
    {
        foreach (var item in luggageTrollyBoxes)
            item.DecreaseAlpha();
    }

}
