/*
 * Popup that turns the shared popup back panel on when shown and off when hidden.
 */
using UnityEngine;

public class UIItemUnlock : UIBaseProperty
{
    public override void Show()
    {
        UIRoot.root.popups.backPanel.SetActive(true);
        base.Show();
    }

    public override void Hide()
    {
        UIRoot.root.popups.backPanel.SetActive(false);
        base.Hide();
    }

}
