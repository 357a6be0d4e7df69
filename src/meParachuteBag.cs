/*
 * Runs the parachute pickup sequence. When a player touches the bag, the bag hides, attaches to
 * the player and schedules timed steps. At 0.35 s the right side wall breaks, with slow motion,
 * effects and falling music. At 0.7 s the player jumps off the roof, the time scale returns to 1,
 * and the ground and parallax are moved. At 1 s the player enters the parachute-falling state and
 * building objects and the missile are deactivated. One second after that, coin patterns are
 * placed.
 */
using UnityEngine;

public class meParachuteBag : MonoBehaviour {

[SerializeField] private mePlayer player;
[SerializeField] private Transform rightSideWall;



private void OnTriggerEnter2D(Collider2D collider2D)
{
	player = collider2D.gameObject.GetComponent<mePlayer>();
	if(player != null)
	{
	this.gameObject.SetActive(false);
	player.AttachParachute(this);
	
	// Invoke delays count scaled time, so the slow motion started by BreakWall stretches the later
	// steps in real time.
	Invoke("BreakWall", 0.35f);
	Invoke("JumpPlayerAfterParachuteCollect", 0.7f);
	Invoke("DeactivateObjectsAfterParachuteCollect", 1f);
	}
}

void BreakWall()
{
meGameManager.instance.SlowTime(0.35f, 0.45f);
rightSideWall.gameObject.SetActive(false);
meVFX_Controller.PlayEffects("CS_VFX_SideWallBreaking", rightSideWall.position);
meAudioController.instance.PlayBG_ParachuteFalling();
}       

void JumpPlayerAfterParachuteCollect()
{
player.isJumpingFromRoof = true;
player.JumpPlayer();

// Restores normal speed after the slow motion from BreakWall.
Time.timeScale = 1f;

meObjectsPoolingManager.instance.background.SetParallexLayersInitialPos();
MoveGround();
meObjectsPoolingManager.instance.background.backgroundParallex.SetVerticalParallex();
}

void DeactivateObjectsAfterParachuteCollect()
{
player.playerState = mePlayer.PlayerState.fallingFromBuildingWithParachute;
Invoke("GenerateCoinPattern", 1f);
meObjectsPoolingManager.instance.pcgChunkController.DeactivateObjectsAfterParachuteCollect();
meObjectsPoolingManager.instance.missileController.DeactivateMissile();
}

void GenerateCoinPattern()
{
meObjectsPoolingManager.instance.parachuteCoinManager.PickCoinPatternsAndSetPos();
}      

void MoveGround()
{
// Places the ground 30 units past the next building, at the next chunk height. It then moves the
// parachute area ground to that height while keeping its x.
meObjectsPoolingManager.instance.groundFloor.transform.position = new Vector2(meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos+30f, meObjectsPoolingManager.instance.pcgChunkController.nextChunkYposTemp);
meObjectsPoolingManager.instance.pcgChunkController.parachuteAreaGround.transform.position = new Vector2(meObjectsPoolingManager.instance.pcgChunkController.parachuteAreaGround.transform.position.x, meObjectsPoolingManager.instance.pcgChunkController.nextChunkYposTemp);
}

}
