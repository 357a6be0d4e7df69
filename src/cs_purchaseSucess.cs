/*
 * A purchase success popup that turns off both store particle effects while it is open. Show and
 * ShowRoot both hide the particles and play "In". HideRoot plays "Out", waits 0.3 s of real time,
 * turns both particle effects back on and hides the root. Hide uses a scaled-time Invoke instead
 * and leaves the particles off. Cancel waits 0.2 s, hides the purchase background and then goes
 * through HideRoot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cs_purchaseSucess : UIBaseProperty
{
    public override void Show()
    {
        UIRoot.root.mainStoreParticle.SetActive(false);
        UIRoot.root.inGameStoreParticle.SetActive(false);
        base.Show();

        //Show animations
        root.GetComponent<Animator>().SetTrigger("In");

    }

    public override void ShowRoot()
    {
        UIRoot.root.mainStoreParticle.SetActive(false);
        UIRoot.root.inGameStoreParticle.SetActive(false);
        base.ShowRoot();
        root.GetComponent<Animator>().SetTrigger("In");
    }

    public override void Hide()
    {
        //Hide animations
        root.GetComponent<Animator>().SetTrigger("Out");

        // Name-based Invoke on scaled time, unlike the real-time waits used by HideRoot and
        // cancel.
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
        //Hide animations
        root.GetComponent<Animator>().SetTrigger("Out");

        // A real-time wait, so the hide still finishes if the game is paused behind the popup.
        yield return new WaitForSecondsRealtime(0.3f);
        UIRoot.root.mainStoreParticle.SetActive(true);
        UIRoot.root.inGameStoreParticle.SetActive(true);

        base.HideRoot();
    }

    public void cancelButtonClick()
    {
        StartCoroutine("onCancelPanel");
    }

    IEnumerator onCancelPanel()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        // The purchase background is hidden before HideRoot plays the "Out" animation.
        UIRoot.root.bgPurchasePop.SetActive(false);
        HideRoot();
    }
}
