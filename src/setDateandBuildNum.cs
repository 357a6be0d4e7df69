/*
 * Counts calls to setDateandBuild in the PlayerPrefs key "buildnum" and shows the inspector-set
 * dataAndTimeValue text.
 */
using UnityEngine;
using UnityEngine.UI;

public class setDateandBuildNum : MonoBehaviour {

    public string dataAndTimeValue;

    public Text buildDetails;

    // Use this for initialization
    void Start () {
	}

    public void setDateandBuild() {
        // The first call stores 0, and the third call stores 2.
        if (!PlayerPrefs.HasKey("buildnum"))
        {
            PlayerPrefs.SetInt("buildnum", 0);

        }
        else {
            PlayerPrefs.SetInt("buildnum", PlayerPrefs.GetInt("buildnum") + 1);
        }
        buildDetails.text = dataAndTimeValue;
    }
}
