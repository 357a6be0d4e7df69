using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is the UI element that is used in the prompt popup. The header and
/// the body are set through it.
/// </summary>
[System.Serializable]
public class UIPrompt : meUI.UIProperty
{
    /// <summary>
    /// Both must be assigned in the Inspector before SetInfo writes to them.
    /// </summary>
    public Text headerText;
    public Text bodyText;

    /// <summary>
    /// Sets the header and body texts in the UI.
    /// </summary>
    public void SetInfo(string header, string bodyMessage)
    {
        headerText.text = header;
        bodyText.text = bodyMessage;
    }

}
