/*
 * Rate-us popup. Hide plays "Out" and calls the base hide 0.4 seconds later. Rate plays "rateUs",
 * then after 0.5 seconds hides, stores the "noThanks" preference and opens rateUsURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRateUs : UIBaseProperty {

	#region INSPECTOR PARAMETER

	[TextArea]
	public string rateUsURL;
	#endregion
	public override void Show()
	{
		base.Show();
		root.GetComponent<Animator>().SetTrigger("In");
	}
	public override void Hide()
	{
		root.GetComponent<Animator>().SetTrigger("Out");
		Invoke("hideRateUs", 0.4f);
	}
	void hideRateUs()
	{
		base.Hide ();
	}
	public void Later()
	{
		Hide ();
	}

	public void Rate()
	{
		root.GetComponent<Animator>().SetTrigger("rateUs");
		Invoke ("ratePanel", 0.5f);

	}
	void ratePanel()
	{
		Hide ();

		if (!PlayerPrefs.HasKey ("noThanks")) {
			PlayerPrefs.SetInt ("noThanks", 1);

		}
		Application.OpenURL (rateUsURL);
	}

	/// <summary>
	/// Only records the "ratebutton" preference; it neither hides the popup nor opens anything.
	/// </summary>
	public void NoThanks() {

		if (!PlayerPrefs.HasKey ("ratebutton")) {
			PlayerPrefs.SetInt ("ratebutton", 1);

		}
	}
	public void notNowButtonClick(){
		// Short delay before the animated Hide runs.
		Invoke ("onCancelPanel", 0.1f);
	}
	void onCancelPanel()
	{
		Hide ();		
	}
}
