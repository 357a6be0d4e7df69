/*
 * When a player that has a parachute bag enters this trigger while in the parachute-falling state,
 * one coin pattern picked at random from the parachute coin manager's list is activated.
 */
using UnityEngine;

public class cs_ParachuteCoinPatternTrigger : MonoBehaviour {

private mePlayer player;

public void OnTriggerEnter2D (Collider2D other)
{
player = other.gameObject.GetComponent<mePlayer>();

if (player != null && player.playerState == mePlayer.PlayerState.fallingFromBuildingWithParachute && player.meParachuteBag != null)
{
    // With int bounds, Random.Range excludes the upper value, so the index runs from 0 to Count -
    // 1.
    meObjectsPoolingManager.instance.parachuteCoinManager.coinPatternList[Random.Range(0, meObjectsPoolingManager.instance.parachuteCoinManager.coinPatternList.Count)].SetActive(true);
}

}

}
