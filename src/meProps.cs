/*
 * A base class for breakable props. On each enable, unless the prop is a mystery box, it zeroes
 * gravity and rotation, sets layer 13, clears the hit counter and explosion flag, and turns
 * gravity on three seconds later. The prop explodes through ShowExplosion in three cases: when it
 * hits a side wall, breakable floor or prop faster than velocityMagnitude, when it meets a roof
 * trigger, or on the third IncreaseCounterAndRewardPlayer call. Effect, sound and four coins
 * happen only on camera, but the prop is disabled either way.
 */
using UnityEngine;

public class meProps : MonoBehaviour
{
    public enum PropTypeIs
    {
        none,
        explosive,
        sofa,
        flowerPot,
        luggageTrolly,
        mysteryBox
    }

    public PropTypeIs propsTypeIs;

    private Rigidbody2D rb;

    public VisibleOrNot visibleOrNot;

    public string vfxNameToPlay;

    /// <summary>
    /// Counts IncreaseCounterAndRewardPlayer calls; the third call explodes the prop.
    /// </summary>
    public int counterToExplode;
    /// <summary>
    /// Set when a visible explosion has played, so later ShowExplosion calls do nothing until the
    /// next enable.
    /// </summary>
    public bool enoughForExplosion;

    /// <summary>
    /// The speed, in units per second, that a collision must exceed to schedule an explosion.
    /// </summary>
    public float velocityMagnitude = 5f;

    public float showExplosionAfterTime = 5f;

    public float forceAmount = 100f;

    public virtual void OnEnable()
    {
        // this has to be skipped for mystery box and return it without going futher
        if(propsTypeIs == PropTypeIs.mysteryBox)
        {
            return;
        }

        // The Rigidbody2D is fetched on the first enable and reused after that.
        if (!rb)
        {
            rb = GetComponent<Rigidbody2D>();
        }

        // Props hang with no gravity until EnableGravity runs three seconds later.
        rb.gravityScale = 0;
        transform.rotation = Quaternion.identity;

        SetLayerInOnEnable();

        counterToExplode = 0;
        enoughForExplosion = false;

        Invoke("EnableGravity", 3f);
    }

    public void SetLayerInOnEnable()
    {
        gameObject.layer = 13;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // this has to be skipped for mystery box and return it without going futher
        if (propsTypeIs == PropTypeIs.mysteryBox)
        {
            return;
        }

        if (other != null)
        {
            Transform otherTransform = other.gameObject.GetComponent<Transform>();

            if (otherTransform.GetComponent<meFloorSideWall>() || otherTransform.GetComponent<meFloorBreakable>()||otherTransform.GetComponent<meProps>())
                {
                if (Mathf.Abs( GetComponent<Rigidbody2D>().velocity.magnitude) > velocityMagnitude)
                {
                    // The delay is showExplosionAfterTime divided by 10, so a hit at speed 6 with
                    // the defaults 5 and 5 explodes 0.5 s later.
                    Invoke("ShowExplosion", showExplosionAfterTime / 10f);
                }

               DisplayVelocity(gameObject.name, other);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // this has to be skipped for mystery box and return it without going futher
        if (propsTypeIs == PropTypeIs.mysteryBox)
        {
            return;
        }

        if (other != null)
        {
            Transform otherTransform = other.gameObject.GetComponent<Transform>();

            if (otherTransform.GetComponent<mePlayerOnRoofTrigger>())
            {
                ShowExplosion();
            }
        }
    }

    public void IncreaseCounterAndRewardPlayer()
    {
        // this has to be skipped for mystery box and return it without going futher
        if (propsTypeIs == PropTypeIs.mysteryBox)
        {
            return;
        }

        counterToExplode++;

        if(counterToExplode > 2)
        {
            ShowExplosion();
        }
    }

   public void ShowExplosion()
    {
        // this has to be skipped for mystery box and return it without going futher
        if (propsTypeIs == PropTypeIs.mysteryBox)
        {
            return;
        }

        if (!enoughForExplosion)
        {
            // Off-screen props are disabled silently, with no effect, sound or coins, and without
            // setting the flag.
            if (visibleOrNot.isVisibleByCamera)
            {
                enoughForExplosion = true;

                meVFX_Controller.PlayEffects(vfxNameToPlay, transform.position);

                PlayExplosionAudio();

                // Coins are released only when a reward manager exists, but a meFloorInteractables
                // parent is still required.
                if (GetComponentInParent<meFloorInteractables>().propsHitCoinRewardManager != null)
                {
                    GetComponentInParent<meFloorInteractables>().propsHitCoinRewardManager.ActivateCoinsToBeAttractedTowardsPlayer(4, transform.position);
                }
            }
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Subclasses call this on each collision; it only reads velocity and changes no state.
    /// </summary>
    public void DisplayVelocity(string _PropsName, Collision2D _other)
    {
        if (_other != null)
        {
            Transform otherTransform = _other.transform;

            if (otherTransform.GetComponent<meFloorBreakable>() || otherTransform.GetComponent<meFloorSideWall>() )
            {
                Vector2 Vel = gameObject.GetComponent<Rigidbody2D>().velocity;
            }
        }
    }

    void EnableGravity()
    {
        rb.gravityScale = 1;
    }

    /// <summary>
    /// Only sofas, flower pots and luggage trolleys have a sound here; other prop types play none.
    /// </summary>
    void PlayExplosionAudio()
    {
        if (propsTypeIs == PropTypeIs.sofa)
        {
            meAudioController.instance.PlaySofaExplosionSound();
        }

        if (propsTypeIs == PropTypeIs.flowerPot)
        {
            meAudioController.instance.PlayFlowerPotExplosionSound();
        }

        if (propsTypeIs == PropTypeIs.luggageTrolly)
        {
            meAudioController.instance.PlayLuggageTrollyExplosionSound();
        }
    }
}
