/*
 * Exposes one method that turns the serialized camera-and-parachute trigger object on or off.
 */
using UnityEngine;


public class meParachuteAreaGround : MonoBehaviour
{
    #region DECLARING VARIABLE
    [SerializeField]
    private GameObject camAndParachuteTrigger;
    #endregion


    #region ON ACTION
    public void ToggleCamAndParachuteTrigger(bool _trueActivateFalseDeactivate)
    {
        camAndParachuteTrigger.SetActive(_trueActivateFalseDeactivate);
    }
    #endregion
}
