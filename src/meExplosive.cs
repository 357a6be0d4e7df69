/*
 * An explosive prop that arms one second after each enable and blows up when touched by a
 * meHeadHitForProps collider or moved faster than 1 unit per second into floors, walls or other
 * moving props. Every blast is scheduled 0.1 s ahead through Invoke. Explode acts only while the
 * explosive is on camera and armed: it shows the radius child, plays effect and sound, and
 * releases five coins, and the object disables 0.1 s later. Head hits on an armed, visible
 * explosive also count toward a per-session mission.
 */
using UnityEngine;

public class meExplosive : meProps
{

    [SerializeField]
    private meExplosiveRadius explosiveRadius;

    [SerializeField]
    private GameObject explosiveSprite;

    private AudioSource audioSource;

    bool nowItCanExplode;

    public override void OnEnable()
    {
        base.OnEnable();
        explosiveRadius.gameObject.SetActive(false);
        explosiveSprite.SetActive(true);
        nowItCanExplode = false;

        if (visibleOrNot == null)
        {
            visibleOrNot = GetComponentInChildren<VisibleOrNot>();
        }

        // Until MakeItExplodable runs one second from now, Explode ignores every hit.
        Invoke("MakeItExplodable", 1f);
    }

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other != null)
		{
			Transform otherTransform = other.GetComponent<Transform>();

			// A head hit always schedules a blast, and counts toward the mission only while the
			// explosive can blow up: on screen, armed and not yet exploded.
			if (otherTransform.GetComponent<meHeadHitForProps>() )
			{
				Invoke("Explode", 0.1f);

				if (visibleOrNot.isVisibleByCamera && nowItCanExplode)
				{
					CheckForDestroy10ExplosivesInOneSession();
				}
			}

            if (otherTransform.GetComponent<meFloorBreakable>() || 
				otherTransform.GetComponent<meFloorSideWall>() || 
				otherTransform.GetComponent<meWallLaserFence>())
			{
				// Only this explosive's own speed is tested here, so it must be moving faster than
				// 1 into the floor, wall or fence.
				if (GetComponent<Rigidbody2D>().velocity.magnitude > 1)
				{
					Invoke("Explode", 0.1f);
				}
			}
		}
	}

	private void OnCollisionEnter2D(Collision2D other)
    {
        if (other != null)
        {
            Transform otherTransform = other.gameObject.GetComponent<Transform>();

            if (otherTransform.GetComponent<meFlowerPot>() ||
                otherTransform.GetComponent<meSofa>() ||
                otherTransform.GetComponent<meExplosive>() ||
                otherTransform.GetComponent<meLuggageTrolly>() )
            {
                // The other prop's speed is tested here, so a resting explosive still blows up
                // when a moving sofa, pot, trolley or explosive strikes it.
                if (otherTransform.GetComponent<Rigidbody2D>().velocity.magnitude > 1)
                {
                    Invoke("Explode", 0.1f);
                }
            }

            if (otherTransform.GetComponent<meFloorBreakable>() )
            {
                if (GetComponent<Rigidbody2D>().velocity.magnitude > 1)
                {
                    Invoke("Explode", 0.1f);
                }
            }
        }
    }

    public void Explode()
    {
        if (visibleOrNot.isVisibleByCamera && nowItCanExplode)
        {
            // Disarmed at once, so a second call before the disable can't explode it again.
            nowItCanExplode = false;
            explosiveSprite.SetActive(false);
            explosiveRadius.gameObject.SetActive(true);

            meVFX_Controller.PlayEffects("CS_VFX_Explosion", transform.position);

            // The parent stays active for 0.1 s, which gives the radius trigger physics steps to
            // reach nearby objects before it turns off with it.
            Invoke("DeactivateExplosive", 0.1f);

            // Needs a meFloorInteractables on a parent with a reward manager; five coins are
            // released at the blast point.
            GetComponentInParent<meFloorInteractables>().propsHitCoinRewardManager.ActivateCoinsToBeAttractedTowardsPlayer(5, transform.position);

            PlayExplosionSound();
        }
    }

    private void DeactivateExplosive()
    {
        gameObject.SetActive(false);
    }

    private void MakeItExplodable()
    {
        nowItCanExplode = true;
    }

    private void PlayExplosionSound()
    {
        meAudioController.instance.PlayExplosiveExplosionSound();
    }

	private void CheckForDestroy10ExplosivesInOneSession()
	{
		// Counting stops once mission entry 13 has isMissionChange set, and happens only while a
		// session runs.
		if (!meGameManager.instance.missionController.misssion[13].isMissionChange)
		{
			if (meGameManager.instance.currentSessionGoingOn)
			{
				meGameManager.instance.explosiveDestroyedInOneSession++;

				// Because the test is >= 10, the eleventh and later explosives call
				// checkMissionTask again.
				if (meGameManager.instance.explosiveDestroyedInOneSession >= 10)
				{
					meGameManager.instance.missionHandler.checkMissionTask(missionType.Destroy10BombCarrateInOneGame, 10);
				}
			}
		}
	}
}
