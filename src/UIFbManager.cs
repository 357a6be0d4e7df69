/*
 * Shows a panel over a blurred background with an "In" animator trigger. It hides the panel by
 * triggering "Out" and calling the base Hide 0.5 seconds later. Cancel and retry both run
 * onCancelPanel, which uses uiName, set by the caller, to choose where to return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFbManager : meUI.UIMonoProperty
{
    [HideInInspector]
    public string uiName;

    public override void Show()
    {
        base.Show();
        UIRoot.root.backGround.enabled = true;
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        root.GetComponent<Animator>().SetTrigger("In");
    }

    public override void Hide()
    {
        root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("hideMenu", 0.5f);
    }

    void hideMenu()
    {
        base.Hide();
    }

    public void cancelButtonClick()
    {
        StartCoroutine("onCancelPanel");
    }

    IEnumerator onCancelPanel()
    {
        // Waiting zero seconds still defers the rest to a later frame.
        yield return new WaitForSeconds(0f);
        Hide();
        // Any uiName other than "Menu" or "Result" only hides the panel.
        if (uiName == "Menu")
        {
            UIRoot.root.hud.ShowInUIHUDWithStore();
            UIRoot.root.backGround.enabled = true;
            UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
            UIRoot.root.bgBlur.enabled = false;
            //Show Menu
            UIRoot.root.menu.Show();
        }
        else if (uiName == "Result")
        {
            UIRoot.root.result.ShowRoot();
        }
    }

    public void RetryButtonClick()
    {
        StartCoroutine("onCancelPanel");
    }
}
