/*
 * Handles the player entering a building at ground level: on contact it turns off the entrance
 * collider, raises the entrance sprite's sorting order, shows the stealth UI and stops parallax.
 * Timed Invokes then move the player into the next building, start fading the top floor sprites,
 * and enable head hits against breakables only. OnEnable restores the opaque, collidable starting
 * state so the object can be reused.
 */
using UnityEngine;

public class mePlayerEnterIngGroundTrigger : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer entranceSpriteRenderer;

    [SerializeField]
    BoxCollider2D entranceGroundBoxCol;

    [SerializeField]
    SpriteRenderer[] topFloors;

    bool fadeNow;

    float floorsAlpha;
    void OnEnable()
    {
        EnableForAlphaFading();
    }

    void Update()
    {
        if (fadeNow)
        {
            // Fades at 2 alpha per second: from 1 it drops below 0.05 after about 0.48 seconds,
            // about 29 frames at 60 fps, then snaps to 0 and stops.
            floorsAlpha -= Time.deltaTime * 2f;

            if (floorsAlpha < 0.05f)
            {
                floorsAlpha = 0;
                fadeNow = false;
            }

            SetFloorsAlpha(floorsAlpha);
        }
    }

    public void EnableForAlphaFading()
    {
        floorsAlpha = 1f;
        entranceGroundBoxCol.enabled = true;
        entranceSpriteRenderer.sortingOrder = 9;
        SetFloorsAlpha(floorsAlpha);
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform _transform = other.gameObject.GetComponent<Transform>();

            if (_transform.GetComponent<mePlayer>() != null)
            {
                entranceGroundBoxCol.enabled = false;
                entranceSpriteRenderer.sortingOrder = 11;

                meObjectsPoolingManager.instance.player.EnableStealthModeUI();
                meObjectsPoolingManager.instance.background.backgroundParallex.SetPrallexTypeNone();
                // Counting from contact, the player moves at 0.5 s, the fade starts at 1.0 s and
                // the head-hit setting changes at 1.3 s.
                Invoke("SetPlayerPosAndFade", 0.5f);
            }
        }
    }

    /// <summary>
    /// Re-enables only the collider; alpha and sorting order stay as they are.
    /// </summary>
    public void EnableBoxColOfEnterance()
    {
        entranceGroundBoxCol.enabled = true;
    }

    void SetPlayerPosAndFade()
    {
        // Places the player 6 units above the next chunk's y, at the next building's x.
        meObjectsPoolingManager.instance.player.transform.position = new Vector2(meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos, meObjectsPoolingManager.instance.pcgChunkController.nextChunkYposTemp + 6f);
        meObjectsPoolingManager.instance.missileController.gameObject.SetActive(true);
        Invoke("MakeFadeNowTrue", 0.5f);

        Invoke("EnablePlayerHeadHitOnlyForBreakables", 0.8f);

        if(meObjectsPoolingManager.instance.pcgChunkController.buildingNumForEnteringTimeText == 2 && meGameManager.instance.missionController.misssion[15].isMissionChange == false )
        {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.SurviveTill3rdBuilding, 1);
        }

        if (meObjectsPoolingManager.instance.pcgChunkController.buildingNumForEnteringTimeText == 5 && meGameManager.instance.missionController.misssion[44].isMissionChange == false)
        {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.SurviveTill5thBuilding, 1);
        }

        if (meObjectsPoolingManager.instance.pcgChunkController.buildingNumForEnteringTimeText == 12 && meGameManager.instance.missionController.misssion[56].isMissionChange == false)
        {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.SurviveTill12thBuilding, 1);
        }

    }

    void MakeFadeNowTrue()
    {
        fadeNow = true;
    }

    void EnablePlayerHeadHitOnlyForBreakables()
    {
        meObjectsPoolingManager.instance.player.TogglePlayerHeadHitOnlyForBreakables(true);
    }

    void SetFloorsAlpha(float _floorsAlpha)
    {
        foreach (SpriteRenderer spriteRenderer in topFloors)
        {
            // Starts from white each time, so any tint on the floors is replaced and only alpha
            // varies.
            Color _color = Color.white;
                _color.a = _floorsAlpha;
            spriteRenderer.color = _color;
        }
    }
}
