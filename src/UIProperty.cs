namespace meUI
{
    /// <summary>
    /// Plain base of the UI elements held inside popups (UIPrompt).
    /// </summary>
    [System.Serializable]
    public class UIProperty
    {
    }
}
