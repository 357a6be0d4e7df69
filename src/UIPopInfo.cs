/// <summary>
/// Info popup with a header and a body, such as the no-internet message of meGameManager. It only
/// switches its root, so it stays off UIRoot's navigation list.
/// </summary>
public class UIPopInfo : meUI.UIMonoProperty
{
    public UIPrompt prompt;

    /// <summary>
    /// Fills the prompt and returns the popup for the caller to Show. The third argument and name
    /// are not used.
    /// </summary>
    public UIPopInfo ShowGeneralInfo(string header, string body, object unused, string name)
    {
        prompt.SetInfo(header, body);
        return this;
    }

    /// <summary>
    /// The popup's button, and the back button, close it.
    /// </summary>
    public void ONButtonPress()
    {
        Hide();
    }
}
