/*
 * Runs a patrolling enemy. It walks at idle speed while visible, runs at aggressive speed once its
 * trigger range reports the player, and kills the player on contact unless shielded or stealthed.
 * A head hit from the player kills it instead: it slows to a stop, plays a death effect and
 * deactivates itself. MoveNormal is the shared reset, used on enable, by the trigger range and
 * after killing the player.
 */
using UnityEngine;

public class meEnemy_Dynamic : meHumanoid
{
    #region Initialisations
    meEnemyDynamicAnimationController dynamicEnemyAnimationController;
    meEnemyDynamicAudioController enemyDynamicAudioController;
    VisibleOrNot visibleOrNot;

    [SerializeField]
    meEnemyDynamicTriggerRange dynamicEnemyRange;

    [SerializeField]
    float idleMoveSpeed = 1.5f, aggresiveMoveSpeed = 4f, rayCastInterval = 1f;

    [SerializeField]
    Transform forwardRayCastPos;

    public string enemyDieVFXName;

    public bool isDynamicEnemyDied, playerFoundInRange, dynamicEnemyStartedRunning;
    bool dynamicEnemyHitted, stopMovment;
    float savedIdleMoveSpeed;

    RaycastHit2D frontFacingHit, backFacingHit;
    #endregion

    #region-------------------------OnEnable And Update--------------------------


    private void OnEnable()
    {
        if (dynamicEnemyAnimationController == null)
        {
            dynamicEnemyAnimationController = GetComponent<meEnemyDynamicAnimationController>();
        }
        if (enemyDynamicAudioController == null)
        {
            enemyDynamicAudioController = GetComponent<meEnemyDynamicAudioController>();
        }
        if (visibleOrNot == null)
        {
            visibleOrNot = GetComponentInChildren<VisibleOrNot>();
        }

        // The component lookups above must come first because MoveNormal calls into the animation
        // controller.
        MoveNormal();

        dynamicEnemyRange.gameObject.SetActive(true);
    }

    private void Update()
    {
        if (!stopMovment && visibleOrNot.isVisibleByCamera)
        {
            MovementBy_byUpdate();
        }

        if (dynamicEnemyHitted)
        {
            // After a hit, speed eases toward zero. With moveSpeed 4 and a 0.02 s frame it drops
            // to 3.6; once below 0.7 the enemy stops, plays its effect and schedules deactivation.
            moveSpeed = Mathf.Lerp(moveSpeed, 0f, Time.deltaTime * 5f);
            if (moveSpeed < 0.7f)
            {
                idleMoveSpeed = savedIdleMoveSpeed;
                stopMovment = true;
                PlayVFXAndDeactivateEnemy();
                dynamicEnemyHitted = false;
            }
        }

        if(playerFoundInRange && visibleOrNot.isVisibleByCamera && !isDynamicEnemyDied)
        {
            // dynamicEnemyStartedRunning makes the run speed, animation and angry sound start once
            // per detection rather than every frame.
            if(!dynamicEnemyStartedRunning)
            {
                PlayerFoundInRangeActivateRun();
            }
        }

    }
    #endregion

    #region----------------------LateUpdate-----------------
    private void LateUpdate()
    {
        if (!isDynamicEnemyDied)
        {
            TurnPlayerAfterRaycast_byLateUpdate();
        }
    }
    #endregion

    #region----------------------Player Found Dynamic Play Run--------------------
    private void PlayerFoundInRangeActivateRun()
    {
        moveSpeed = aggresiveMoveSpeed;
        dynamicEnemyAnimationController.RunAnimation();

        enemyDynamicAudioController.PlayAngrySound();
        dynamicEnemyStartedRunning = true;
    }
    #endregion

    #region---------------------MoveNormal--------------
    /// <summary>
    /// Returns every state flag to the idle, alive state and restores the idle speed and walk
    /// animation. It also clears detection, so the range must report the player again before the
    /// enemy runs.
    /// </summary>
    public void MoveNormal()
    {
        isDynamicEnemyDied = false;
        stopMovment = false;
        playerFoundInRange = false;
        dynamicEnemyHitted = false;

        savedIdleMoveSpeed = idleMoveSpeed;
        moveSpeed = idleMoveSpeed;

        dynamicEnemyStartedRunning = false;
        dynamicEnemyAnimationController.NormalWalking();
    }
    #endregion

    #region-----------------DieEnemy-------------
    
    public void DieEnemy()
    {
        // Disabling the range first stops it from flagging the player again while the enemy dies.
        dynamicEnemyRange.gameObject.SetActive(false);
        isDynamicEnemyDied = true;
        dynamicEnemyHitted = true;
        dynamicEnemyAnimationController.DieAnimation();

        enemyDynamicAudioController.PlayDeathSound();
    }

    #endregion

    #region-----------PlayVFx According to Local Scale of Enemy---
    void PlayVFXAndDeactivateEnemy()
    {
        // The effect appears 0.9 units below the enemy, and the object is deactivated 0.55 s
        // later.
        meVFX_Controller.PlayEffects(enemyDieVFXName, transform.position - new Vector3(0f, 0.9f, 0f));
        Invoke("DeactivateDynamicEnemey", 0.55f);
    }

    void DeactivateDynamicEnemey()
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region-----------StopMovement--------------
    void StopMovement()
    {
        stopMovment = true;
    }
    #endregion

    #region --------------OnTriggerEnter2D---------------
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform otherTrans = other.GetComponent<Transform>();
            // A hit from the player's head trigger kills this enemy, if still alive, and counts
            // toward the ten-kills-in-one-session check.
            if (otherTrans.GetComponent<mePlHeadHitTrigger>() && !isDynamicEnemyDied)
            {
                DieEnemy();
                meObjectsPoolingManager.instance.player.CheckForDestroy10EnemiesInOneSession();
            }

            // Contact only harms the player after detection, while this enemy is alive, and if the
            // player is neither bullet-proof, stealthed, dead nor reviving.
            if (playerFoundInRange && !isDynamicEnemyDied && otherTrans.GetComponent<mePlayer>() != null)
            {
                mePlayer player = otherTrans.GetComponent<mePlayer>();

                if (!player.bulletProofActive && !player.stealthMode)
                {
                    if ((player.playerState != mePlayer.PlayerState.died && player.playerState != mePlayer.PlayerState.reviving) && !player.stealthMode)
                    {                        
                        player.DieByDynamicEnemyOrMissile(transform);
                        player.FireEvent_DieByDynamicEnemy();
                        // With the range switched off, the detection that MoveNormal clears stays
                        // cleared until OnEnable activates the range again.
                        dynamicEnemyRange.gameObject.SetActive(false);
                        MoveNormal();
                    }
                }                    
            }
        }
    }
    #endregion
}
