/*
 * Makes the player jump once per press. Other pointers are ignored until the pointer that caused
 * the jump lifts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_PlayerTapJumpControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IEventSystemHandler
{
    [SerializeField]
    private mePlayer player;
    private bool touched;
    private int pointerId;
    private bool canFire;

    public void OnPointerDown(PointerEventData pData)
    {
        if (this.touched)
            return;
        this.touched = true;
        this.pointerId = pData.pointerId;
        this.player.JumpPlayer();
    }

    public void OnPointerUp(PointerEventData pData)
    {
        // Only the release of the pointer that started the jump clears touched.
        if (pData.pointerId != this.pointerId)
            return;
        this.touched = false;
    }
}
