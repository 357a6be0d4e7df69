/*
 * When a player in the falling-with-parachute state enters this 2D trigger, opens its parachute
 * and enables the ground's camera-and-parachute trigger. If the parachuteTut preference is 0, it
 * also pauses time and shows the hand tutorial over a blurred background.
 */
using UnityEngine;

public class meParachuteNormalFallTrigger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        var l_other = other.GetComponent<Transform>();
        if (l_other.GetComponent<mePlayer>() != null && l_other.GetComponent<mePlayer>().playerState == mePlayer.PlayerState.fallingFromBuildingWithParachute)
        {
            l_other.GetComponent<mePlayer>().ActivateParachute();
            meObjectsPoolingManager.instance.pcgChunkController.parachuteAreaGround.ToggleCamAndParachuteTrigger(true);
            // GetInt returns 0 for a missing key, so the tutorial shows when the preference was
            // never set.
            if (PlayerPrefs.GetInt("parachuteTut") == 0)
            {
                Time.timeScale = 0;
                UIRoot.root.bgBlur.enabled = true;
                UIRoot.root.bgInGame.SetActive(true);
                meGameManager.instance.gameState = meGameManager.GameState.inHandTut;
                UIRoot.root.tutorial.ShowRoot();
                UIRoot.root.hud.showInUIHUD();
                // Time scale is 0 here, so the hand animation must run on unscaled time to play.
                UIRoot.root.tutorial.HandFTU.unscaledTime = true;
                UIRoot.root.tutorial.HandFTU.AnimationState.SetAnimation(0, UIRoot.root.tutorial.animationName, true);

            }
        }
    }
}
