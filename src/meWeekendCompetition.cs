/*
 * At startup the script counts one more try unless the player has already reached 100 floors. It
 * also puts back a saved name and shows either the won panel or the try count. ContinueToPlay
 * saves the typed name, disables the button while it shows "Loading...", and one second later
 * hides the name panel and activates the floors and the player. All progress lives in saveData,
 * which is saved after each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class meWeekendCompetition : MonoBehaviour {

    [SerializeField] meSaveData saveData;

    [SerializeField] mePlayer player;

    [SerializeField] Button continueToGame_button;

    [SerializeField] InputField enterNameInputField;

    [SerializeField] Text youWonNameTryText;

    [SerializeField] Text noOfTriedText;

    [SerializeField] Transform takeNameAndStatusPanel;

    [SerializeField] Transform gameNameHeading;

    [SerializeField] Transform wonConditionPanel;

    [SerializeField] Transform gamePlayYouHaveReached100FloorsSymbl;

    [SerializeField] Transform[] _100floors;

    [SerializeField] Transform _100FloorsParent;

    int floorActivationTrack = 1;

    void Awake() {

    }

    // Use this for initialization
    void Start () {
		// Every start before winning adds a try, so the won message reports how many starts it
		// took.
		if(!saveData.youRiched100Floors)
        {
            saveData.noOfTries++;
            saveData.Save();
        }

        // A name of exactly two characters matches neither branch, so the button keeps whatever
        // state it had.
        if(enterNameInputField.text.ToString().Length > 2)
        {
            continueToGame_button.interactable = true;
        }else if(enterNameInputField.text.ToString().Length < 2)
        {
            continueToGame_button.interactable = false;
        }
        // This runs after the length check, so a saved name longer than two characters enables the
        // button again.
        CheckIfPlayerDataSaved();
        IfPlayerHasAlreadyWon();
	}
	
	public void ContinueToPlay()
    {
        saveData.playerName = enterNameInputField.text.ToString();
        saveData.Save();
        continueToGame_button.interactable = false;
        continueToGame_button.GetComponentInChildren<Text>().text = "Loading...";
        // Invoke finds ActivateFloors by its string name, so renaming that method stops the
        // delayed call without a compile error.
        Invoke("ActivateFloors", 1);
    }

    void ActivateFloors()
    {
        takeNameAndStatusPanel.gameObject.SetActive(false);
        _100FloorsParent.gameObject.SetActive(true);
        player.gameObject.SetActive(true);
    }

    private void CheckIfPlayerDataSaved()
    {
        if(saveData.playerName.Length > 2)
        {
            enterNameInputField.text = saveData.playerName;
            continueToGame_button.interactable = true;
        }
    }

    private void IfPlayerHasAlreadyWon()
    {
        if (saveData.youRiched100Floors)
        {
            wonConditionPanel.gameObject.SetActive(true);
            youWonNameTryText.text = " Hi," + saveData.playerName + ", You Reached To 100 Floors, in " + saveData.noOfTries.ToString() + " Try.";
            gamePlayYouHaveReached100FloorsSymbl.gameObject.SetActive(true);
        }else if(!saveData.youRiched100Floors)
        {
            wonConditionPanel.gameObject.SetActive(false);
            gamePlayYouHaveReached100FloorsSymbl.gameObject.SetActive(false);
            // Before a win, only the try count is shown.
            noOfTriedText.text = saveData.noOfTries.ToString();
        }
    }
}
