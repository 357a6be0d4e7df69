/*
 * Shows a feedback text at a given position raised two units on y.
 */
using UnityEngine;
using UnityEngine.UI;


public class meTextFeedback : MonoBehaviour
{
    #region DECLARING VARIABLE
    [SerializeField]
    private Text feedBackText;
    #endregion
    #region ON ACTION

    public void ShowFeedbackText(Vector2 _pos, string _text)
    {
        Vector2 l_pos = new Vector2(_pos.x, _pos.y + 2);
        // Turning the text object off and back on re-fires its enable events even when it was
        // already visible.
        feedBackText.gameObject.SetActive(false);
        feedBackText.text = _text;
        feedBackText.transform.position = l_pos;
        feedBackText.gameObject.SetActive(true);
    }
    #endregion

}
