/*
 * A logout panel with the same show and hide flow as the other popups: an "In" trigger on show, an
 * "Out" trigger followed by a delayed base.Hide. Unlike the internet popup, cancelling leaves the
 * shared back panel alone. HideRoot resets the root background and blur first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cs_LogOut : UIBaseProperty
{
    public override void Show()
    {
        base.Show();

        //Show animations
        root.GetComponent<Animator>().SetTrigger("In");
    }

    public override void Hide()
    {
        //Hide animations
        root.GetComponent<Animator>().SetTrigger("Out");

        // Calls hideMenu by name after 0.5 s of scaled time, giving the "Out" animation time to
        // play.
        Invoke("hideMenu", 0.5f);
    }

    void hideMenu()
    {
        base.Hide();
    }

    public override void HideRoot()
    {
        StartCoroutine("hideRootPanel");
    }

    IEnumerator hideRootPanel()
    {
        UIRoot.root.backGround.enabled = false;
        UIRoot.root.backGround.sprite = UIRoot.root.mainMenuImg;
        UIRoot.root.bgBlur.enabled = false;

        //Hide animations
        root.GetComponent<Animator>().SetTrigger("Out");

        // Scaled-time wait: base.Hide runs 0.4 s after the trigger, unless time is paused.
        yield return new WaitForSeconds(0.4f);
        base.Hide();
    }

    public void cancelButtonClick()
    {
        Invoke("onCancelPanel", 0.1f);
    }

    void onCancelPanel()
    {
        Hide();
    }

    public void LoginButtonClick()
    {

    }
}
