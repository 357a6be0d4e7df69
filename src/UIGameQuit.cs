/*
 * Runs the quit confirmation popup. Opening it turns on the shared popup back panel and plays
 * "In". Closing turns the panel off, plays "Out" and, 0.2 seconds later, hides the root and shows
 * the menu.
 */
using UnityEngine;

public class UIGameQuit : UIBaseProperty
{
    public override void Show()
    {
        UIPopups.root.backPanel.SetActive(true);
        root.GetComponent<Animator>().SetTrigger("In");
        base.Show();
    }

    public override void ShowRoot()
    {
        base.ShowRoot();
        UIPopups.root.backPanel.SetActive(true);
        root.GetComponent<Animator>().SetTrigger("In");
    }

    public override void HideRoot()
    {
        base.HideRoot();
        UIRoot.root.menu.Show();
    }

    public void OnClose()
    {
        UIPopups.root.backPanel.SetActive(false);
        root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("HideRoot", 0.2f);
    }

    public void OnQuitGame()
    {
        // The analytics event is sent only while the menu's root is active.
        if(UIRoot.root.menu.root.activeSelf)
        {
            meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.Game_Quit_From_Menu);
        }
        UIPopups.root.backPanel.SetActive(false);
        // Data is saved before the process kill is scheduled half a second later.
        meGameManager.instance.saveData.Save();
        Invoke("QuitGame", 0.5f);
    }

    public void QuitGame()
    {
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
}
