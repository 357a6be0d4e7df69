// Stand-in for the OneSignal SDK's OneSignal class (the push SDK is not available here): records the app id, the handler and the end of initialisation; nothing is sent.
using UnityEngine;

public class OneSignal : MonoBehaviour
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public enum OSInFocusDisplayOption
    {
        Notification
    }

    /// <summary>The app id given to the last StartInit; tests read it.</summary>
    public static string AppId { get; private set; }

    /// <summary>The handler given to HandleNotificationOpened; tests read it.</summary>
    public static NotificationOpened NotificationOpenedHandler { get; private set; }

    /// <summary>Whether EndInit has run; tests read it.</summary>
    public static bool Initialized { get; private set; }

    public static OSInFocusDisplayOption inFocusDisplayType { get; set; }

    public static UnityBuilder StartInit(string appID, string googleProjectNumber = null)
    {
        AppId = appID;
        return new UnityBuilder();
    }

    public class UnityBuilder
    {
        internal UnityBuilder()
        {
        }

        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
        {
            NotificationOpenedHandler = inNotificationOpenedDelegate;
            return this;
        }

        public void EndInit()
        {
            Initialized = true;
            Debug.Log("Push stand-in: initialised with app id " + AppId + "; nothing is sent.");
        }
    }
}
