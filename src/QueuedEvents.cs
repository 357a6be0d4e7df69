/// <summary>
/// One analytics event held in meAnalyticsManager's queue until the queue is sent.
/// </summary>
public class QueuedEvents
{
    public meAnalyticsManager.EventName name;
    public Firebase.Analytics.Parameter[] eParams;
}
