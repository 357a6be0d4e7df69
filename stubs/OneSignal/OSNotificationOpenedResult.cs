// Stand-in for the OneSignal SDK's OSNotificationOpenedResult (the push SDK is not available here): what a notification-opened handler receives; it holds nothing.
public class OSNotificationOpenedResult
{
}
