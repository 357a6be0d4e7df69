/*
 * Pause popup whose resume button plays the "Out" animation and starts time again. After 0.2
 * seconds it hides the popup background and returns the game manager to the in-game states.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPausePopUp : UIBaseProperty {

    #region Public Functions

    public override void Show()
    {
        base.Show();
    }

    public override void ShowRoot()
    {
        base.ShowRoot();
		root.GetComponent<Animator> ().SetTrigger ("In");
    }

    public override void Hide()
    {
        base.Hide();
		root.GetComponent<Animator> ().SetTrigger ("Out");
    }
		

    #endregion
	public void onResumetButtonClick(){
		Hide ();
			
		// Set before the Invoke, since Invoke counts scaled time and would not fire while time is
		// frozen.
		Time.timeScale = 1;
		Invoke ("OnResume", 0.2f);

	}


	void OnResume()
	{
		UIPopups.root.pausePopBG.SetActive (false);
		meGameManager.instance.coinCollectState = meGameManager.CoinCollectState.InGame;
		meGameManager.instance.gameState = meGameManager.GameState.InGame;
	}
}
