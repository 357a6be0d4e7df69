/*
 * Declares global, argument-free game callbacks as static delegate fields on one class, so any
 * code can subscribe with += or raise a callback by invoking its field.
 */
using UnityEngine;

public class Events {

	public delegate void OnInGame();
	/// <summary>
	/// These are plain fields, not events: assigning with = replaces all subscribers, and invoking
	/// one while it is null throws NullReferenceException.
	/// </summary>
	public static OnInGame onInGame;
	
	public delegate void OnPlayerRun();
	public static OnPlayerRun onPlayerRun;

	public delegate void OnGameOver();
	public static OnGameOver onGameOver;

	public delegate void OnGameWin();
	public static OnGameWin onGameWin;

	public delegate void OnGameForceQuit();
	public static OnGameForceQuit onGameForceQuit;

	public delegate void OnUpgradeDone();
	public static OnUpgradeDone onUpgradeDone;

	public delegate void OnLevelLoad();
	public static OnLevelLoad onLevelLoad;

	public delegate void OnLevelDataLoaded();
	public static OnLevelDataLoaded onLevelDataLoaded;

	public delegate void OnCustomerDisappear();
	public static OnCustomerDisappear onCustomerDisappear;

	public delegate void OnCustomerAppear();
	public static OnCustomerAppear onCustomerAppear;

	public delegate void OnLevelIntroHide();
	public static OnLevelIntroHide onLevelIntroHide;

	public delegate void OnLevelEndHide();
	public static OnLevelEndHide onLevelEndHide;

	public delegate void OnStoryComplete();
	public static OnStoryComplete onStoryComplete;

}
