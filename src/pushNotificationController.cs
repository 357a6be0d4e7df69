/*
 * Initializes the OneSignal SDK at startup and registers a static handler for opened
 * notifications. Notifications that arrive while the app is in focus are shown as notifications.
 */
using UnityEngine;

public class pushNotificationController : MonoBehaviour {

            private static OneSignal.NotificationOpened notificationOpenedHandler;

	void Start () {
	
		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
			  .HandleNotificationOpened(HandleNotificationOpened)
			  .EndInit();
		OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
	}

     static void HandleNotificationOpened (OSNotificationOpenedResult result)
    {
    }
}
