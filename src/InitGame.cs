/*
 * On the first launch, when the "isFirstTime" key is absent from PlayerPrefs, stores defaults:
 * zero for five purchasable items and starting values for the settings flags. Once the key exists,
 * Start writes nothing.
 */
using UnityEngine;
using UnityEngine.UI;


public class InitGame : MonoBehaviour
{

    // Use this for initialization
    public void Start()
    {
        // Any stored value of isFirstTime, including 0, skips the defaults; only removing the key
        // brings them back.
        if (!PlayerPrefs.HasKey("isFirstTime"))
        {
            PlayerPrefs.SetInt("isFirstTime", 0);//sets false

            if (PlayerPrefs.GetInt("isFirstTime") <= 0)
            {
                PlayerPrefs.SetInt("isFirstTime", 1);
                //on purchases
                PlayerPrefs.SetInt("COINDOUBLER", 0);
                PlayerPrefs.SetInt("EXTRALIVES", 0);
                PlayerPrefs.SetInt("COINMAGNET", 0);
                PlayerPrefs.SetInt("ROCKETBOOST", 0);
                PlayerPrefs.SetInt("SHIELD", 0);

                //on settings
                PlayerPrefs.SetInt("music", 1);//1 = on
                PlayerPrefs.SetInt("soundeffect", 1);//1 = on
                PlayerPrefs.SetInt("ratebutton", 0);//if 3, we display
                PlayerPrefs.SetInt("fbGlow", 0);

            }


        }
    }
}
