/*
 * A popup for ads, built on UIBaseProperty. Show turns on the shared back panel and fires the "In"
 * trigger. Hide fires "Out" and waits 0.4 seconds in a coroutine, then turns the back panel off
 * and runs the base Hide. The root variants do the same without touching navigation and wait 0.3
 * seconds. lastUIName, set from outside, chooses which of the two closes the OK and Cancel buttons
 * run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAdsManager : UIBaseProperty
{

    /// <summary>
    /// okButtonClick compares this with "revive", "result" and "store"; any other value makes the
    /// OK button do nothing.
    /// </summary>
    [HideInInspector]
    public string lastUIName;

    public override void Show()
    {
        UIRoot.root.popups.backPanel.SetActive(true);
        base.Show();
        root.GetComponent<Animator>().SetTrigger("In");
    }

    public override void Hide()
    {
        root.GetComponent<Animator>().SetTrigger("Out");
        // The coroutine is started by name, so the string must match the method. The 0.4-second
        // wait gives the Out trigger time to play before base.Hide deactivates root.
        StartCoroutine("hidePanel");
    }
    public override void ShowRoot()
    {
        base.ShowRoot();
        root.GetComponent<Animator>().SetTrigger("In");
    }
    IEnumerator hidePanel()
    {
        yield return new WaitForSeconds(0.4f);
        UIRoot.root.popups.backPanel.SetActive(false);
        base.Hide();
    }
    public override void HideRoot()
    {
        StartCoroutine("hideRootPanel");
    }
    IEnumerator hideRootPanel()
    {
        root.GetComponent<Animator>().SetTrigger("Out");
        yield return new WaitForSeconds(0.3f);
        UIPopups.root.backPanel.SetActive(false);
        base.HideRoot();
    }

    public void cancelButtonClick()
    {
        root.GetComponent<Animator>().SetTrigger("Cancel");
        // Cancel fires its own trigger, then after 0.2 seconds runs the same close path as OK.
        Invoke("okButtonClick", 0.2f);
    }

    public void okButtonClick()
    {
        if (lastUIName == "revive")
        {
            Hide();
        }
        else if (lastUIName == "result" || lastUIName == "store")
        {
            HideRoot();
            UIPopups.root.backPanel.SetActive(false);
        }
    }
}
