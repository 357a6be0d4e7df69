/*
 * Runs a stationary shooter. On enable it finds the chunk controller from its parents, starts a
 * firing loop and, one second later, faces toward the controller's next building position and
 * starts its firing animation. The loop fires pooled bullets only while the enemy is visible, and
 * bullets return through AddBulletToList. DieEnemy stops the loop, then plays a death effect and
 * deactivates the object after short delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class meEnemy_Static : meHumanoid
{
    #region-------------Initialisations----------

    meEnemyStaticAnimationController enemyStaticAnimationController;
    meStaticEnemyAudioController enemyStaticAudioController;
    VisibleOrNot visibleOrNot;

    [SerializeField]
    meBullet bullet;
    [SerializeField]
    float bulletFireInterval = 1f;

    [SerializeField]
    mePCG_ChunkController pcgChunkController;

    float[] xPos = { -3.5f, -2.5f, 2.5f, 3.5f };

    [SerializeField]
    Transform bulletFireGunTipPos;
    [SerializeField]
    ParticleSystem bulletFireStart;

    public string enemyDieVFXName;

    [SerializeField]
    List<meBullet> bulletsList;

    bool fireRight;
    #endregion

    #region-------------------OnEnable---------------------------------
    private void OnEnable()
    {
        if(enemyStaticAnimationController == null)
        {
            enemyStaticAnimationController = GetComponent<meEnemyStaticAnimationController>();
        }
        if (enemyStaticAudioController == null)
        {
            enemyStaticAudioController = GetComponent<meStaticEnemyAudioController>();
        }
        if (visibleOrNot == null)
        {
            visibleOrNot = GetComponentInChildren<VisibleOrNot>();
        }
        if (pcgChunkController == null)
        {
            if(GetComponentInParent<meChunkContentPool>() != null)
            {
                pcgChunkController = GetComponentInParent<meChunkContentPool>().pcgChunkController;
            }
            // If both parents are found, the floor-interactables controller is checked second and
            // wins.
            if(GetComponentInParent<meFloorInteractables>() != null)
            {
                pcgChunkController = GetComponentInParent<meFloorInteractables>().pcgChunkController;
            }
        }

        // The coroutine is stopped by name in DieEnemy and OnDisable and restarted on each enable.
        StartCoroutine("FireBullet");
        Invoke("SetRotationAndStartFire", 1f);
    }
    #endregion

    private void Update()
    {
        
    }

    public void SetRotationAndStartFire()
    {
        // An enemy left of the next building faces right. At x 5 with nextBuildingXpos 10,
        // fireRight is set and the body is turned 180 degrees about Y.
        if (transform.position.x < pcgChunkController.nextBuildingXpos)
        {
            fireRight = true;
        }
        else
        {
            fireRight = false;
        }

        if (fireRight)
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else if (!fireRight)
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        enemyStaticAnimationController.FiringAnimation();
    }
    #region--------------DieEnemy---------
    public void DieEnemy()
    {
        enemyStaticAnimationController.DieAnimation();

        enemyStaticAudioController.PlayDeathSound();
        StopCoroutine("FireBullet");
        // The effect plays 0.2 s after death and the object deactivates 0.55 s after that, about
        // 0.75 s in total.
        Invoke("PlayVFXAndDeactivateEnemy", 0.2f);
    }
    #endregion

    #region-----------OnDisable-------------
    private void OnDisable()
    {
        StopCoroutine("FireBullet");
    }
    #endregion

    #region-----------PlayVFXAndDeactivateEnemy-------------
    void PlayVFXAndDeactivateEnemy()
    {
        // The effect is offset 0.4 units toward the facing side and 0.9 units down.
        if (!fireRight)
        {
            meVFX_Controller.PlayEffects(enemyDieVFXName, transform.position - new Vector3(0.4f, 0.9f, 0f));
        }
        if(fireRight)
        {
            meVFX_Controller.PlayEffects(enemyDieVFXName, transform.position + new Vector3(0.4f, -0.9f, 0f));
        }
        Invoke("DeactivateDynamicEnemey", 0.55f);
    }

    void DeactivateDynamicEnemey()
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region-------------ActivateBullet-----------
    void ActivateBullet()
    {
        if(visibleOrNot.isVisibleByCamera)
        {
            // Each shot takes the first pooled bullet out of the list, so the list must hold at
            // least one bullet whenever a visible shot fires.
            meBullet firedBullet = bulletsList[0];
            firedBullet.transform.position = new Vector2(bulletFireGunTipPos.position.x, bulletFireGunTipPos.position.y + 0.2f);
            firedBullet.gameObject.SetActive(true);
            bulletsList.RemoveAt(0);

            if (fireRight)
            {
                firedBullet.moveToRight = true;
            }
            else if (!fireRight)
            {
                firedBullet.moveToRight = false;

            }

            bulletFireStart.Play();

            enemyStaticAudioController.PlayBulletShootSound();
        }
    }
    #endregion

    #region-------------Bullets List-------------------------
    public void AddBulletToList(meBullet _bullet)
    {
        bulletsList.Add(_bullet);
    }
    #endregion
    #region-------------------------FireBullet-------------------------
    IEnumerator FireBullet()
    {
        // The first shot comes 2 s after enable, then one every bulletFireInterval seconds. A turn
        // taken while the enemy is not visible fires nothing.
        yield return new WaitForSeconds(2f);
        while (true)
        {
            ActivateBullet();
            yield return new WaitForSeconds(bulletFireInterval);        
        }
    }
    #endregion
}
