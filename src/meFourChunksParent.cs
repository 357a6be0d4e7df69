/*
 * Hands out floor sprites in round-robin order. Each SetSprite call assigns the current sprite and
 * advances the index, wrapping at the array end, so with three sprites the order is 0, 1, 2, 0.
 */
using UnityEngine;

public class meFourChunksParent : MonoBehaviour
{
    [SerializeField]
    private meRoofFloor roofPrefab;
    [SerializeField]
    private Sprite[] allFloorSprites;

    private int spriteActivateTrack;

    public void SetSprite(SpriteRenderer _spriteRenederer)
    {
        // A null or destroyed renderer is skipped, and the index does not advance.
        if (_spriteRenederer)
        {
            _spriteRenederer.sprite = allFloorSprites[spriteActivateTrack];
            ControllTrackingIntIndexNum(ref spriteActivateTrack, allFloorSprites.Length);
        }
    }

    void ControllTrackingIntIndexNum(ref int _index, int maxValueToRevertAt)
    {
        _index = _index + 1;
        if (_index > maxValueToRevertAt - 1)
        {
            _index = 0;
        }
    }
}
