/*
 * Runs one missile attack in two timed stages. ActivateMissile picks a side at random, shows the
 * notifier beside the next building at the player's height, starts the warning beep and schedules
 * FireMissile. FireMissile places the missile farther out on the same side, launches it only if
 * the player is running or jumping, and schedules a near-miss check one second later.
 * DeactivateMissile hides both objects, stops the audio, tells the player to stop its missile
 * coroutine and cancels a pending fire.
 */
using UnityEngine;

public class meMissileController : MonoBehaviour
{
	meMissileAudioController missileAudioController;

	[SerializeField]
	private Transform missileNotifier;
	[SerializeField]
	private meMissile missile;

	[SerializeField]
	private float missileFireTiming = 3f;
	[SerializeField]
	private float missileNotifierXpos = 5f, missileXpos = 7f;

	int randomLeftRight = 0;

	void Start () 
	{
		missileAudioController = GetComponent<meMissileAudioController>();
	}	

	public void ActivateMissile()
	{
		// Random.Range with int bounds excludes the upper bound, so this gives 0 or 1. With 0 the
		// notifier goes left of nextBuildingXpos and the missile flies right. With 1 it is the
		// reverse, and the notifier is turned 180 degrees.
		randomLeftRight = Random.Range(0,2);
		if(randomLeftRight == 0)
		{
			missileNotifier.position = new Vector2(-missileNotifierXpos +
			meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos, meObjectsPoolingManager.instance.player.transform.position.y);
			missileNotifier.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			missile.moveRight = true;
		}
		else
		{	
			missileNotifier.position = new Vector2(missileNotifierXpos
			+ meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos, meObjectsPoolingManager.instance.player.transform.position.y);
			missileNotifier.transform.rotation = Quaternion.Euler(0f, 0f, 180f);			
			missile.moveRight = false;
		}

		missileNotifier.gameObject.SetActive(true);
		missileAudioController.PlayWarningBeepSound();
		Invoke("FireMissile", missileFireTiming);
	}

	private void FireMissile()
	{
		// With the default offsets and nextBuildingXpos at 100, side 0 puts the notifier at x 95
		// and the missile at x 93. Side 1 puts them at 105 and 107.
		if(randomLeftRight == 0)
		{
			missile.transform.position = new Vector2(-missileXpos 
			+ meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos, missileNotifier.transform.position.y);
		}
		else
		{
			missile.transform.position = new Vector2(missileXpos
			+ meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos, missileNotifier.transform.position.y);
		}

		if (meObjectsPoolingManager.instance.player.playerState == mePlayer.PlayerState.running ||
		meObjectsPoolingManager.instance.player.playerState == mePlayer.PlayerState.jumping)
		{
			missileNotifier.gameObject.SetActive(false);
			missile.gameObject.SetActive(true);
			missileAudioController.PlayMissileTravelingSound();
		}

		Invoke("CheckForNearMissWithMissile", 1f);
	}

	public void DeactivateMissile()
	{
		missileNotifier.gameObject.SetActive(false);
		missile.gameObject.SetActive(false);
		missileAudioController.StopAdudioPlay();
		meObjectsPoolingManager.instance.player.StopMissileFireCoroutine();

		if (IsInvoking("FireMissile"))
		{
			CancelInvoke("FireMissile");
		}
	}

	public void PlayCollisionWithPlayerSound()
	{
		missileAudioController.PlayMissileBlastSound();
	}

	void CheckForNearMissWithMissile()
	{
		// Only counts while mission slot 3 is not changing; this needs misssion to hold at least
		// four entries. A missile hidden since it fired is no near miss.
		if (meGameManager.instance.missionController.misssion[3].isMissionChange == false)
		{
			if (missile.gameObject.activeSelf && meObjectsPoolingManager.instance.player.playerState == mePlayer.PlayerState.jumping)
			{
				Vector2 MissilePos = missile.transform.position;
				Vector2 playerPos = meObjectsPoolingManager.instance.player.transform.position;

				// SqrMagnitude is never negative, so Abs changes nothing here. Comparing the
				// squared distance with 5 means the missile counts as a near miss when it is
				// closer than about 2.24 units.
				if (Mathf.Abs(Vector2.SqrMagnitude(MissilePos - playerPos)) < 5f)
				{
					meGameManager.instance.missionHandler.checkMissionTask(missionType.NearMissWithAMissile, 1);
				}
			}
		}
	}
}
