/*
 * Opens the ground floor's entrance whenever it is enabled. The left side wall is hidden, the wall
 * activator is shown, the entrance trigger's collider and fading are enabled and the building
 * number label is refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class meGroundFloor : MonoBehaviour
{
    #region------Initialisations--------
    [SerializeField]
    meFloorSideWall leftSideWallOfGroundFloor;

    [SerializeField]
    meGroundFloorSideWallActivator sideWallActivator;

    [SerializeField]
    mePlayerEnterIngGroundTrigger playerEnterIngGroundTrigger;

    [SerializeField]
    Text buildingNumText;
    #endregion

    #region-----OnEnable-------
    private void OnEnable()
    {
        EnablePlayerEnterance();
    }
    #endregion

    /// <summary>
    /// called from OnEnable
    /// </summary>
    #region-------EnablePlayerEnterance-------
    public void EnablePlayerEnterance()
    {
        leftSideWallOfGroundFloor.gameObject.SetActive(false);
        sideWallActivator.gameObject.SetActive(true);
        playerEnterIngGroundTrigger.EnableBoxColOfEnterance();
        playerEnterIngGroundTrigger.EnableForAlphaFading();
        SetBuildingNumText();
    }
    #endregion

    #region----------SetBuildingNumText-------
    public void SetBuildingNumText()
    {
        // The pooled building index is shown one-based with two digits: 0 becomes "01" and 11
        // becomes "12".
        buildingNumText.text = (meObjectsPoolingManager.instance.pcgChunkController.buildingNumForEnteringTimeText + 1).ToString("00");
    }
    #endregion
}
