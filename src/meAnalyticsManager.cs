/*
 * Collects analytics events into two in-memory queues and sends them to Firebase Analytics in
 * batches. Callers use the static instance and call a Set... method, which turns its string
 * arguments into a Firebase Parameter array and hands it to SetParameterisedEvent. Numeric
 * arguments are parsed through ReturnLong. Parameterised events are queued only while
 * meGameManager reports an internet connection, and they are flushed when 20 are already waiting.
 * Screen events go through SetScreenEvent into a second queue that is flushed at 10 and carries no
 * parameters. The nested EventName, EventParameter and Screens classes supply the name strings.
 */
using Firebase.Analytics;
using System.Collections.Generic;
using UnityEngine;

public class meAnalyticsManager : MonoBehaviour
{
	/// <summary>
	/// Each static getter returns a new EventName wrapping a fixed name, so two reads of the same
	/// getter give different objects. Only the Value string identifies the event. Some strings
	/// differ from their getter names: Player_First_Death sends "First_Player_Death", and
	/// Not_enough_Coins_Purchase_for_revive ends in "Revive". Rate_US_PopUp and Rate_Us_Popup are
	/// two separate names.
	/// </summary>
	public class EventName
	{
		public string Value { get; set; }

		public static EventName Player_Death
		{
			get { return new EventName("Player_Death"); }
		}

		public static EventName Gameplay_Session
		{
			get { return new EventName("Gameplay_Session"); }
		}

		public static EventName High_Score_OnDeath
		{
			get { return new EventName("High_Score_OnDeath"); }
		}

		public static EventName App_Session
		{
			get { return new EventName("App_Session"); }
		}

		public static EventName Ads_Watched_ForX2Reward
		{
			get { return new EventName("Ads_Watched_ForX2Reward"); }
		}

		public static EventName Ads_Watched_ForRevive
		{
			get { return new EventName("Ads_Watched_ForRevive"); }
		}

		public static EventName Revive
		{
			get { return new EventName("Revive"); }
		}

		public static EventName Helmet_Purchased
		{
			get { return new EventName("Helmet_Purchased"); }
		}

		public static EventName Powerup_Upgrade
		{
			get { return new EventName("Powerup_Upgrade"); }
		}

		public static EventName Rate_US_PopUp
		{
			get { return new EventName("Rate_US_PopUp"); }
		}

		public static EventName Mission_Skip
		{
			get { return new EventName("Mission_Skip"); }
		}

		public static EventName Not_enough_Coins_Purchase_for_revive
		{
			get { return new EventName("Not_enough_Coins_Purchase_for_Revive"); }
		}

		public static EventName Cross_Promotion_HouseAds
		{
			get { return new EventName("Cross_Promotion_HouseAds"); }
		}

		public static EventName Rate_Us_Popup
		{
			get { return new EventName("Rate_Us_Popup"); }
		}

		public static EventName Mystery_Box
		{
			get { return new EventName("Mystery_Box"); }
		}

		public static EventName First_Purchase_Made
		{
			get { return new EventName("First_Purchase_Made"); }
		}

		public static EventName Player_First_Death
		{
			get { return new EventName("First_Player_Death"); }
		}

		public static EventName FalseEvent
		{
			get { return new EventName("FalseEvent"); }
		}

		public static EventName Powerup_Collected
		{
			get { return new EventName("Powerup_Collected"); }
		}

		public static EventName Player_Rank
		{
			get { return new EventName("Player_Rank"); }
		}

		public static EventName Service_Badge_Unlocked
		{
			get { return new EventName("Service_Badge_Unlocked"); }
		}

		private EventName(string value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Parameter keys used in the Parameter arrays built below. Unlike EventName and Screens, the
	/// constructor is public, so any other key string can also be wrapped.
	/// </summary>
	public class EventParameter
	{
		public string Value { get; set; }

		public static EventParameter Floor_Number
		{
			get { return new EventParameter("Floor_Number"); }
		}

		public static EventParameter Chunk_ID
		{
			get { return new EventParameter("Chunk_ID"); }
		}

		public static EventParameter Helmet_ID
		{
			get { return new EventParameter("Helmet_ID"); }
		}

		public static EventParameter Death_Cause
		{
			get { return new EventParameter("Death_Cause"); }
		}

		public static EventParameter TotalCoin_Collected
		{
			get { return new EventParameter("TotalCoin_Collected"); }
		}

		public static EventParameter NumberOf_Revives_For_That_Session
		{
			get { return new EventParameter("NumberOf_Revives_For_That_Session"); }
		}

		public static EventParameter Building_Number
		{
			get { return new EventParameter("Building_Number"); }
		}

		public static EventParameter Coin_Amount_Collected
		{
			get { return new EventParameter("Coin_Amount_Collected"); }
		}

		public static EventParameter Coin_Amount_Spent
		{
			get { return new EventParameter("Coin_Amount_Spent"); }
		}

		public static EventParameter Game_Replayed
		{
			get { return new EventParameter("Game_Replayed"); }
		}

		public static EventParameter Coin_Spent
		{
			get { return new EventParameter("Coin_Spent"); }
		}

		public static EventParameter AdsWatched_OnRevive
		{
			get { return new EventParameter("AdsWatched_OnRevive"); }
		}

		public static EventParameter PowerUp_ExtraLives
		{
			get { return new EventParameter("PowerUp_ExtraLives"); }
		}

		public static EventParameter Days_Since_Launch
		{
			get { return new EventParameter("Days_Since_Launch"); }
		}

		public static EventParameter Total_Coin_Spent
		{
			get { return new EventParameter("Total_Coin_Spent"); }
		}

		public static EventParameter Upgrade_LevelID
		{
			get { return new EventParameter("Upgrade_LevelID"); }
		}

		public static EventParameter Purchase_ID
		{
			get { return new EventParameter("Purchase_ID"); }
		}

		public static EventParameter Option_Selected
		{
			get { return new EventParameter("Option_Selected"); }
		}

		public static EventParameter Mission_ID
		{
			get { return new EventParameter("Mission_ID"); }
		}

		public static EventParameter Game_ID
		{
			get { return new EventParameter("Game_ID"); }
		}

		public static EventParameter Selection_ID
		{
			get { return new EventParameter("Selection_ID"); }
		}

		public static EventParameter IAP_ID
		{
			get { return new EventParameter("IAP_ID"); }
		}

		public static EventParameter False_ID
		{
			get { return new EventParameter("False_ID"); }
		}

		public static EventParameter Powerup_ID
		{
			get { return new EventParameter("Powerup_ID"); }
		}

		public static EventParameter Rank_ID
		{
			get { return new EventParameter("Rank_ID"); }
		}

		public static EventParameter Badge_ID
		{
			get { return new EventParameter("Badge_ID"); }
		}

		public EventParameter(string value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Names logged as events with no parameters through SetScreenEvent. Several strings differ
	/// from their getter names, for example Make_In_India_Screen sends "MakeInIndia_Screen" and
	/// Ads_Watched_For_Extra_Coins sends "Ads_Watched_For_ExtraCoins".
	/// </summary>
	public class Screens
	{
		public string Value { get; set; }

		public static Screens Ads_Watched_For_Extra_Coins
		{
			get { return new Screens("Ads_Watched_For_ExtraCoins"); }
		}

		public static Screens Video_Ad_Requested
		{
			get { return new Screens("Video_Ad_Requested"); }
		}

		public static Screens Video_Ad_Successful
		{
			get { return new Screens("Video_Ad_Successful"); }
		}

		public static Screens Video_Ad_Failed
		{
			get { return new Screens("Video_Ad_Failed"); }
		}

		public static Screens EVLARA_Screen
		{
			get { return new Screens("EVLARA_Screen"); }
		}

		public static Screens Make_In_India_Screen
		{
			get { return new Screens("MakeInIndia_Screen"); }
		}

		public static Screens Splash_Screen
		{
			get { return new Screens("Splash_Screen"); }
		}

		public static Screens Story_Start
		{
			get { return new Screens("Story_Start"); }
		}

		public static Screens Story_Complete
		{
			get { return new Screens("Story_Complete"); }
		}

		public static Screens Mission_Completed_1_Star
		{
			get { return new Screens("Mission_Completed_1_Star"); }
		}

		public static Screens Mission_Completed_2_Star
		{
			get { return new Screens("Mission_Completed_2_Star"); }
		}

		public static Screens Mission_Completed_3_Star
		{
			get { return new Screens("Mission_Completed_3_Star"); }
		}

		public static Screens Game_Quit_From_Pause_Menu
		{
			get { return new Screens("Game_Quit_From_Pause_Menu"); }
		}

		public static Screens Game_Quit_From_Menu
		{
			get { return new Screens("Game_Quit_From_Menu"); }
		}

		public static Screens More_From_EVLARA
		{
			get { return new Screens("More_From_EVLARA"); }
		}

		public static Screens FTUE_Complete
		{
			get { return new Screens("FTUE_Complete"); }
		}

		public static Screens First_Jump_In_Game
		{
			get { return new Screens("First_Jump_In_Game"); }
		}

		public static Screens Play_button_2nd_time
		{
			get { return new Screens("Play_button_2nd_time"); }
		}

		public static Screens FivePlus_Ads_Watched
		{
			get { return new Screens("FivePlus_Ads_Watched"); }
		}

		public static Screens TenPlus_Ads_Watched
		{
			get { return new Screens("TenPlus_Ads_Watched"); }
		}

		public static Screens Mini_coin_pack_purchased
		{
			get { return new Screens("Mini_coin_pack_purchased"); }
		}

		public static Screens Medium_coin_pack_purchased
		{
			get { return new Screens("Medium_coin_pack_purchased"); }
		}

		public static Screens Large_coin_pack_purchased
		{
			get { return new Screens("Large_coin_pack_purchased"); }
		}

		public static Screens Massive_coin_pack_purchased
		{
			get { return new Screens("Massive_coin_pack_purchased"); }
		}

		public static Screens Jumbo_coin_pack_purchased
		{
			get { return new Screens("Jumbo_coin_pack_purchased"); }
		}

		public static Screens Coin_Plus_Button
		{
			get { return new Screens("Coin_Plus_Button"); }
		}

		public static Screens Not_enough_Coins_Tap
		{
			get { return new Screens("Not_enough_Coins_Tap"); }
		}

		public static Screens Pause_Button
		{
			get { return new Screens("Pause_Button"); }
		}

		private Screens(string value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Set only by the first Awake that finds it empty. A later instance does not replace it, but
	/// it still builds its own queues.
	/// </summary>
	public static meAnalyticsManager instance;

	/// <summary>
	/// Pending parameterised events, in the order they were added. Awake creates this list, so it
	/// must run before any Set... call on this object.
	/// </summary>
	public List<QueuedEvents> queuedEvents;

	/// <summary>
	/// Pending screen events, kept separately so they can use their own batch size of 10.
	/// </summary>
	public List<Screens> screensQueue;

	private void Awake()
	{
		// Unity's bool conversion on the object is false for both null and a destroyed object, so
		// a destroyed manager is replaced by the next one to wake.
		if (!instance)
		{
			instance = this;
		}
		queuedEvents = new List<QueuedEvents>();
		screensQueue = new List<Screens>();
	}

	/// <summary>
	/// The flush happens before the add, so the queue holds at most 20 items. For example, with 20
	/// already queued, the 21st call sends those 20, clears the list and queues itself as the only
	/// entry.
	/// </summary>
	private void AddEventToQueueAndFireIfExceeds(EventName _event, global::Firebase.Analytics.Parameter[] _parameter)
	{
		if (queuedEvents.Count >= 20)
		{
			FireEventAndClearList();
		}
		if (queuedEvents.Count < 20)
		{
			AddEventToList(_event, _parameter);
		}
	}

	/// <summary>
	/// Sends every queued event in insertion order with its stored parameters. It is public, so
	/// callers can flush before the queue fills.
	/// </summary>
	public void FireEventAndClearList()
	{
		// Connectivity is checked again at flush time, because it may have changed since the
		// events were queued.
		if (meGameManager.instance.checkInternetAvailability())
		{
			foreach (QueuedEvents queuedEvent in queuedEvents)
			{
				FirebaseAnalytics.LogEvent(queuedEvent.name.Value, queuedEvent.eParams);
			}
		}
		// Clear runs whether or not anything was sent, so events queued while offline are dropped
		// rather than kept for a later attempt.
		queuedEvents.Clear();
	}

	private void AddEventToList(EventName _event, global::Firebase.Analytics.Parameter[] _parameter)
	{
		// The stored array is the one the caller built, held by reference until the flush.
		QueuedEvents item = new QueuedEvents
		{
			name = _event,
			eParams = _parameter
		};
		queuedEvents.Add(item);
	}

	/// <summary>
	/// Same flush-then-add rule as the event queue, but with a limit of 10. The 11th screen sends
	/// the first 10 and then becomes the only queued entry.
	/// </summary>
	private void AddEventToScreenQueueAndFireIfExceeds(Screens _screen)
	{
		if (screensQueue.Count >= 10)
		{
			FireScreenEventAndClearList();
		}
		if (screensQueue.Count < 10)
		{
			AddScreenEventToList(_screen);
		}
	}

	/// <summary>
	/// Logs each queued screen by name only, in the order queued.
	/// </summary>
	public void FireScreenEventAndClearList()
	{
		if (meGameManager.instance.checkInternetAvailability())
		{
			foreach (Screens screens in screensQueue)
			{
				FirebaseAnalytics.LogEvent(screens.Value);
			}
		}
		// As with the event queue, the list is emptied even when the connectivity check failed, so
		// those screens are lost.
		screensQueue.Clear();
	}

	private void AddScreenEventToList(Screens _screen)
	{
		screensQueue.Add(_screen);
	}

	/// <summary>
	/// Unlike SetParameterisedEvent, no connectivity check happens here, so screens are always
	/// queued. Only the flush depends on being online.
	/// </summary>
	public void SetScreenEvent(Screens name)
	{
		AddEventToScreenQueueAndFireIfExceeds(name);
	}

	/// <summary>
	/// Events arriving while meGameManager reports no connection are discarded here and never reach
	/// the queue. Every public Set...Event method ends up here.
	/// </summary>
	private void SetParameterisedEvent(EventName name, global::Firebase.Analytics.Parameter[] param)
	{
		if (meGameManager.instance.checkInternetAvailability())
		{
			AddEventToQueueAndFireIfExceeds(name, param);
		}
	}

	/// <summary>
	/// Turns a numeric string into a long parameter value. It returns the parsed number on success
	/// and -1000 on failure, so bad input shows up in analytics as -1000 instead of throwing. For
	/// example, "12" gives 12, while "12.5", "" or null give -1000 and log a message. The -100
	/// starting value is always overwritten by TryParse.
	/// </summary>
	private long ReturnLong(string _string)
	{
		long _output = -100L;
		if (long.TryParse(_string, out _output))
		{
			// Parsing a second time gives the same value TryParse already produced.
			return long.Parse(_string);
		}
		Debug.Log("Given " + _string + " Can't be converted to long");
		return -1000L;
	}

	/// <summary>
	/// Builds parameters from arbitrary key/value strings rather than fixed keys. Each value that
	/// parses as an int becomes a numeric parameter, and anything else stays a string. For example,
	/// {"Floor_Number":"5","Death_Cause":"spike"} yields a numeric 5 and the text "spike". An empty
	/// dictionary produces an empty array and still queues the event.
	/// </summary>
	private void SetEvent_FireBase(EventName eventName, Dictionary<string, string> data)
	{
		global::Firebase.Analytics.Parameter[] parameters = new global::Firebase.Analytics.Parameter[data.Count];
		int index = 0;
		// Parameter order follows the dictionary's enumeration order, and index fills the array in
		// step with it.
		foreach (KeyValuePair<string, string> datum in data)
		{
			int _output = -10;
			// The sentinel check means the exact text "-10" fails this test and is sent as a
			// string, while every other integer is sent as a number.
			if (int.TryParse(datum.Value, out _output) && _output != -10)
			{
				parameters[index] = new global::Firebase.Analytics.Parameter(datum.Key, _output);
			}
			else
			{
				parameters[index] = new global::Firebase.Analytics.Parameter(datum.Key, datum.Value);
			}
			// The index advances on both branches, so every array slot is filled once per
			// dictionary entry.
			index++;
		}
		SetParameterisedEvent(eventName, parameters);
	}

	/// <summary>
	/// Floor number is sent as a long through ReturnLong, while chunk, helmet and cause are passed
	/// through as strings. A non-numeric floor arrives as -1000.
	/// </summary>
	public void SetPlayer_DeathEvent(string floorNumber, string Chunk_ID, string HelmetID, string deathCause)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[4]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Floor_Number.Value, ReturnLong(floorNumber)),
			new global::Firebase.Analytics.Parameter(EventParameter.Chunk_ID.Value, Chunk_ID),
			new global::Firebase.Analytics.Parameter(EventParameter.Helmet_ID.Value, HelmetID),
			new global::Firebase.Analytics.Parameter(EventParameter.Death_Cause.Value, deathCause)
		};
		SetParameterisedEvent(EventName.Player_Death, param);
	}

	/// <summary>
	/// All three values are parsed as longs, so any one that is not numeric becomes -1000 on its
	/// own without affecting the others.
	/// </summary>
	public void SetGamePlay_SessionEvent(string totalCoinCollected, string noOfRevives_ForThatSession, string buildingNo)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[3]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.TotalCoin_Collected.Value, ReturnLong(totalCoinCollected)),
			new global::Firebase.Analytics.Parameter(EventParameter.NumberOf_Revives_For_That_Session.Value, ReturnLong(noOfRevives_ForThatSession)),
			new global::Firebase.Analytics.Parameter(EventParameter.Building_Number.Value, ReturnLong(buildingNo))
		};
		SetParameterisedEvent(EventName.Gameplay_Session, param);
	}

	/// <summary>
	/// Reuses the Floor_Number key under a different event name, so the same key appears on
	/// Player_Death, High_Score_OnDeath and Player_First_Death.
	/// </summary>
	public void SetHigh_Score_OnDeathEvent(string floorNo)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Floor_Number.Value, ReturnLong(floorNo))
		};
		SetParameterisedEvent(EventName.High_Score_OnDeath, param);
	}

	/// <summary>
	/// Coins collected, coins spent and replay count are each parsed to a long. Text that fails to
	/// parse arrives as -1000.
	/// </summary>
	public void SetApp_SessionEvent(string coin_Amount_collected, string coin_Amount_Spent, string game_Replayed)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[3]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Coin_Amount_Collected.Value, ReturnLong(coin_Amount_collected)),
			new global::Firebase.Analytics.Parameter(EventParameter.Coin_Amount_Spent.Value, ReturnLong(coin_Amount_Spent)),
			new global::Firebase.Analytics.Parameter(EventParameter.Game_Replayed.Value, ReturnLong(game_Replayed))
		};
		SetParameterisedEvent(EventName.App_Session, param);
	}

	/// <summary>
	/// Building number is the only parameter and is sent as a long.
	/// </summary>
	public void SetAds_Watched_ForX2RewardEvent(string buildingNo)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Building_Number.Value, ReturnLong(buildingNo))
		};
		SetParameterisedEvent(EventName.Ads_Watched_ForX2Reward, param);
	}

	/// <summary>
	/// Same single Building_Number parameter as the x2-reward event, told apart only by the event
	/// name.
	/// </summary>
	public void SetAds_Watched_ForReviveEvent(string buildingNo)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Building_Number.Value, ReturnLong(buildingNo))
		};
		SetParameterisedEvent(EventName.Ads_Watched_ForRevive, param);
	}

	/// <summary>
	/// All four values are numeric, and the Building_Number and Coin_Spent keys are shared with
	/// other events.
	/// </summary>
	public void SetReviveEvent(string coinSpent, string adsWatched_OnRevive, string buildingNo, string powerUp_ExtraLives)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[4]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Coin_Spent.Value, ReturnLong(coinSpent)),
			new global::Firebase.Analytics.Parameter(EventParameter.AdsWatched_OnRevive.Value, ReturnLong(adsWatched_OnRevive)),
			new global::Firebase.Analytics.Parameter(EventParameter.Building_Number.Value, ReturnLong(buildingNo)),
			new global::Firebase.Analytics.Parameter(EventParameter.PowerUp_ExtraLives.Value, ReturnLong(powerUp_ExtraLives))
		};
		SetParameterisedEvent(EventName.Revive, param);
	}

	/// <summary>
	/// Helmet ID stays a string, as in Player_Death and Mystery_Box, while days since launch is
	/// parsed to a long.
	/// </summary>
	public void SetHelmet_PurchasedEvent(string helmetId, string daysSinceFirstLaunch)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[2]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Helmet_ID.Value, helmetId),
			new global::Firebase.Analytics.Parameter(EventParameter.Days_Since_Launch.Value, ReturnLong(daysSinceFirstLaunch))
		};
		SetParameterisedEvent(EventName.Helmet_Purchased, param);
	}

	/// <summary>
	/// The upgrade level ID is kept as text, and only the coin cost is parsed to a long.
	/// </summary>
	public void SetPowerup_UpgradeEvent(string upgradeLevelID, string coinSpent)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[2]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Upgrade_LevelID.Value, upgradeLevelID),
			new global::Firebase.Analytics.Parameter(EventParameter.Coin_Spent.Value, ReturnLong(coinSpent))
		};
		SetParameterisedEvent(EventName.Powerup_Upgrade, param);
	}

	/// <summary>
	/// The selected option is passed through as text, with no parsing.
	/// </summary>
	public void SetRate_US_PopUpEvent(string optionSelected)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Option_Selected.Value, optionSelected)
		};
		SetParameterisedEvent(EventName.Rate_US_PopUp, param);
	}

	/// <summary>
	/// The mission ID is sent as the caller's string, unchanged.
	/// </summary>
	public void SetMission_SkipEvent(string mission_ID)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Mission_ID.Value, mission_ID)
		};
		SetParameterisedEvent(EventName.Mission_Skip, param);
	}

	/// <summary>
	/// Building number is parsed to a long. A value that is not numeric is reported as -1000.
	/// </summary>
	public void SetNot_enough_Coins_Purchase_for_reviveEvent(string buildingNo)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Building_Number.Value, ReturnLong(buildingNo))
		};
		SetParameterisedEvent(EventName.Not_enough_Coins_Purchase_for_revive, param);
	}

	/// <summary>
	/// Building number is numeric and helmet ID is text, matching how those keys are sent
	/// elsewhere.
	/// </summary>
	public void SetMystery_BoxEvent(string buildingNo, string HelmetID)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[2]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Building_Number.Value, ReturnLong(buildingNo)),
			new global::Firebase.Analytics.Parameter(EventParameter.Helmet_ID.Value, HelmetID)
		};
		SetParameterisedEvent(EventName.Mystery_Box, param);
	}

	/// <summary>
	/// The purchase identifier is sent as a string under the IAP_ID key.
	/// </summary>
	public void SetFirst_Purchase_MadeEvent(string iap_ID)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.IAP_ID.Value, iap_ID)
		};
		SetParameterisedEvent(EventName.First_Purchase_Made, param);
	}

	/// <summary>
	/// Logged under the name "First_Player_Death", not the getter's name, with the floor parsed to
	/// a long.
	/// </summary>
	public void SetPlayer_FirstDeathEvent(string floorNo)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Floor_Number.Value, ReturnLong(floorNo))
		};
		SetParameterisedEvent(EventName.Player_First_Death, param);
	}

	/// <summary>
	/// The ID is sent as the caller's string under False_ID.
	/// </summary>
	public void SetFalse_Event(string falseID)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.False_ID.Value, falseID)
		};
		SetParameterisedEvent(EventName.FalseEvent, param);
	}

	/// <summary>
	/// The powerup ID stays a string, unlike the rank and badge IDs below.
	/// </summary>
	public void SetPowerup_CollectedEvent(string powerup_id)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Powerup_ID.Value, powerup_id)
		};
		SetParameterisedEvent(EventName.Powerup_Collected, param);
	}

	/// <summary>
	/// Rank ID is parsed to a long, so a non-numeric rank is reported as -1000.
	/// </summary>
	public void SetPlayer_Rank(string rank_id)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Rank_ID.Value, ReturnLong(rank_id))
		};
		SetParameterisedEvent(EventName.Player_Rank, param);
	}

	/// <summary>
	/// Badge ID is parsed to a long like rank. Most other ID parameters in this class are sent as
	/// strings.
	/// </summary>
	public void SetService_Badge_Unlocked(string badge_ID)
	{
		global::Firebase.Analytics.Parameter[] param = new global::Firebase.Analytics.Parameter[1]
		{
			new global::Firebase.Analytics.Parameter(EventParameter.Badge_ID.Value, ReturnLong(badge_ID))
		};
		SetParameterisedEvent(EventName.Service_Badge_Unlocked, param);
	}
}
