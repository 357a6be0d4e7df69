/*
 * On each enable, passes this object's SpriteRenderer to the SetSprite method of the parent
 * meFourChunksParent. Both references are looked up only while the parent reference is still
 * empty.
 */
using UnityEngine;

public class meFloorSprite : MonoBehaviour {

    // Public Properties:
    [SerializeField]
    private meFourChunksParent fourChunksParent;

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    private void OnEnable() {
        if (fourChunksParent == null) {
            fourChunksParent = GetComponentInParent<meFourChunksParent>();
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        fourChunksParent.SetSprite(spriteRenderer);
    }
}
