/*
 * Runs the player character of a side-scrolling runner. Update moves it while running or jumping,
 * lifts it while it flies with a jetpack, and jumps on Space. Trigger callbacks look at which
 * components a touched object carries and react to each: deaths from bullets, missiles, laser
 * fences and broken walls, enemy kills, power-up, coin and jetpack pickups, and floor landings.
 * Every death sets the state to died, turns power-ups off and schedules, through Invoke, either a
 * revive that spends a life or the revive screen. playerState and landedCanJump gate almost every
 * step, while mission counters and analytics go through the meGameManager and meAnalyticsManager
 * singletons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Firebase.Analytics;
using System;

/// <summary>
/// Members used here but not declared here, such as movingRight, raycastFromTransform,
/// raycastLength, layerMask, CheckAndReturnTransformAfterRayCast, ChangeRotation and
/// MovementBy_byUpdate, come from the meHumanoid base class.
/// </summary>
public class mePlayer : meHumanoid
{


    #region EditorDragAndDropVariables

    /// <summary>
    /// Supplies nextBuildingXpos, the x position where both revive paths place the player.
    /// </summary>
    [SerializeField] private mePCG_ChunkController pcgChunkController;

    [HideInInspector]
    public meParachuteBag meParachuteBag;
    [SerializeField] private meSaveData saveData;
    [SerializeField] private meTextFeedback textFeedback;
    [SerializeField] private meRevivePlayer revivePlayer;
    [SerializeField] private mePlayerFloorClear floorClear;

    [SerializeField] private meHeadHitTriggerOnlyForBreakables headHitOnlyForBreakables;
    /// <summary>
    /// Switched on 0.2 s after a jump and off again by LandPlayer, by a wall landing, by
    /// MakePlayerRunningAfterRevive and when jetpack flight ends.
    /// </summary>
    [SerializeField] private mePlLandedTrigger playerLandedTrigger;

    [SerializeField] private mePlayerBulletProofProtectArea bulletProofProtecArea;
    [SerializeField] private mePlayerMagnetArea playerMagnetArea;

    [SerializeField] private UITechnoHelmetProgressBar technoHelmetProgressBar;

    [SerializeField] private meCameraController cameraController;

    /// <summary>
    /// Has no serialized reference; Start fetches it from the same GameObject.
    /// </summary>
    private mePlayerAudioController plAudioController;
    /// <summary>
    /// Whatever the inspector assigns here, Start replaces it with the component on this
    /// GameObject.
    /// </summary>
    [SerializeField] private mePlayerAnimationController plAnimationController;

    [SerializeField] private Transform plJetPackChild;
    [SerializeField] private Transform gamePlayYouHaveReached100FloorsSymbl;

    private Rigidbody2D rb;
    private RaycastHit2D[] boxHitColliders;
    [SerializeField] private Transform[] _100Floors;


    [SerializeField] private Text floorCountText;
    [SerializeField] private Transform extraLifeUI_Image;
    [SerializeField] private meParachuteControls parachuteControls;

    private meGameDataManager gameDataManager;
    [SerializeField] private mePowerUpManager powerUpManager;

    [SerializeField] private PlayerVFXs playerVfxs;
    private Transform tempBrokenWallTriggerTransform;

    [Space(20)]
    [SerializeField] private Text currentStatusText;
    [SerializeField] private Text jumpNumberText;
    [SerializeField] private int noOfJumps;

    #endregion
    [Space(20)]

    public PlayerState playerState;
    /// <summary>
    /// The helmet whose effect is live. A mystery box swaps it for a reward, and
    /// playerTempCurrentHelmet keeps the helmet to return to.
    /// </summary>
    public cs_StoreHelmetController.Helmets playerCurrentHelmet;
    [SerializeField] private cs_StoreHelmetController.Helmets playerTempCurrentHelmet;

    /// <summary>
    /// Set by GiveRewardOfMystryBox, then copied into playerCurrentHelmet.
    /// </summary>
    [SerializeField] private cs_StoreHelmetController.Helmets rewardHlemet;

    /// <summary>
    /// Seconds to wait after a jump before a missile may fire, indexed by
    /// landedOnChunkToughnessType in CheckTimeAndFire, so the array needs an entry for every
    /// toughness value a chunk can carry.
    /// </summary>
    [SerializeField] private float[] missileWaitTimeVEtoVH;

    /// <summary>
    /// Read from the meChunkToughnessType parent of the last meFloorBase landed on, and used as the
    /// index into missileWaitTimeVEtoVH.
    /// </summary>
    private int landedOnChunkToughnessType;
    /// <summary>
    /// Set to Time.time in JumpPlayer at takeoff, not at landing, and it is the start time for the
    /// missile wait.
    /// </summary>
    private float landedOnFloorTime;
    
    /// <summary>
    /// Counts the floor colliders left behind during jetpack flight. Flight ends once it passes
    /// jetPackFloorCountTarget, and ToggleAsJetPackPlayer(false) resets it to 0.
    /// </summary>
    [SerializeField] private int jetPackMovingFloorCount;
    private int floorCountScore;



    public float technoHelmetTimeDuration;
    public float magnetEffectTimeDuration;

    public float coinDoublerTimeDuration;
    public float buletProofTimeDuration;

    /// <summary>
    /// Grows by each jetpack's noOfFloorToTravel, so packs picked up during a flight add together.
    /// It goes back to 0 when flight ends.
    /// </summary>
    public int jetPackFloorCountTarget;

    private int noOfExtraLife;

    /// <summary>
    /// The jump values are added to the current velocity, not assigned, so any vertical speed
    /// already present carries into the jump.
    /// </summary>
    [SerializeField] private float jumpForceNormal = 1f, jumpForceFromRoof = 1f, missileFireWaitTime = 3f;
    [SerializeField] private float forceAmountByHeadHitOnProps = 10f;
    [SerializeField] private float moveWithJetPackSpeed = 1f;
    [SerializeField] private float flyWithJetPackTargetYpoint;
    /// <summary>
    /// False from takeoff until a landing, a wall landing, a revive or the end of jetpack flight.
    /// JumpPlayer needs it to be true.
    /// </summary>
    [SerializeField] private bool landedCanJump = true;

    /// <summary>
    /// stealthMode and bulletProofActive both block bullets in OnTriggerEnter2D, but only
    /// stealthMode blocks missiles. bulletProofActive also lets the player pass through enemies,
    /// killing them.
    /// </summary>
    public bool stealthMode, isJumpingFromRoof, bulletProofActive, coinDoublerActive;
    [SerializeField] public bool magnetActive;
    /// <summary>
    /// jetPackGotWhileJumping holds a jetpack picked up mid-air until CheckColliderByLandedTrigger
    /// sees the next floor and starts the flight there.
    /// </summary>
    public bool jetPackGotWhileJumping, extraLifeActive, mysteryBoxActive, playerEnteredToTheBuilding;

    /// <summary>
    /// Starts at 6 and grows by one in ActivateNextFloor for each counted floor during jetpack
    /// flight.
    /// </summary>
    private int nextFloorActivationTrack = 6;

    [HideInInspector]
    public float relaxationTimeAfterRevive = 0.5f;

    [SerializeField] private float normalGravityScale = 9f;
    /// <summary>
    /// withParachuteLinearDrag applies while the parachute is open, withoutParachuteLinearDrag
    /// after it closes, and fallingFromBuildingForParachuteLinearDrag while falling before it
    /// opens.
    /// </summary>
    [SerializeField] private float withParachuteLinearDrag = 10f, withoutParachuteLinearDrag = 0.01f, fallingFromBuildingForParachuteLinearDrag = 2f;

    /// <summary>
    /// Handle to the running CheckTimeAndFire coroutine. It is stopped before a new one starts, so
    /// one missile timer runs per jump.
    /// </summary>
    Coroutine missileFire;

    public static event OnLivesUpdated OnLivesUpdate;
    public delegate void OnLivesUpdated(int level_);
    [SerializeField] public int  _lives;
    /// <summary>
    /// The setter raises OnLivesUpdate on every assignment, even when the value does not change, so
    /// listeners see each write.
    /// </summary>
    public int Lives { 
        get => _lives;
        set
        {
            _lives = value;
            OnLivesUpdate?.Invoke(_lives);
        }
    }
    int coinsToShowInResulrScreen;
    /// <summary>
    /// Start sets the backing field to 0, which skips this setter.
    /// </summary>
    public int CoinsToShowInResulrScreen
    {
        get => coinsToShowInResulrScreen;
        set
        {
            coinsToShowInResulrScreen = value;
        }
    }

    public enum PlayerParachuteState
    {
        None,
        Jump,
        Fly,
        Land
    }

    /// <summary>
    /// running and jumping are the only states in which Update moves the player, LateUpdate turns
    /// it and the footstep loop continues. died and flyingWithJetPack make every death method
    /// ignore further hits.
    /// </summary>
    public enum PlayerState
    {
        none,
        running,
        jumping,
        died,
        reviving,
        flyingWithJetPack,
        fallingFromBuildingWithParachute
    }

    void OnEnable()
    {

    }


    /// <summary>
    /// Fetches the sibling components and the two manager singletons, keeps parachute controls off
    /// until ActivateParachute, and starts the footstep loop by name so the string overload of
    /// StopCoroutine in PlayerCanJumpFalse can stop it.
    /// </summary>
    void Start()
    {
        plAnimationController = GetComponent<mePlayerAnimationController>();
        plAudioController = GetComponent<mePlayerAudioController>();
        rb = GetComponent<Rigidbody2D>();
        parachuteControls = GetComponent<meParachuteControls>();
        parachuteControls.enabled = false;

        gameDataManager = meGameDataManager.Instance;
        powerUpManager = mePowerUpManager.Instance;

        coinsToShowInResulrScreen = 0;
        TogglePlayerHeadHitOnlyForBreakables(false);
        StartCoroutine("PlayFootStepSound");
    }


    /// <summary>
    /// FlyWithJetPack_byUpdate checks its own state and runs every frame. A Space press only
    /// requests a jump, and JumpPlayer's guards decide whether one happens.
    /// </summary>
    void Update()
    {
        if (playerState == PlayerState.running || playerState == PlayerState.jumping)
        {
            MovementBy_byUpdate();
        }

        FlyWithJetPack_byUpdate();

        if (Input.GetKeyDown(KeyCode.Space))
        {
            JumpPlayer();
        }
    }

    /// <summary>
    /// Turning is checked after movement in the same frame and uses the same running-or-jumping
    /// gate.
    /// </summary>
    void LateUpdate()
    {
        if (playerState == PlayerState.running || playerState == PlayerState.jumping)
        {
            TurnPlayerAfterRaycast_byLateUpdate();
        }
    }


    /// <summary>
    /// Casts along transform.right, the facing direction. A laser fence turns the player only while
    /// bulletproof is active, and a prop turns it only while running, so a jump passes over props
    /// without turning. The raycast is made a second time to fetch the hit transform.
    /// </summary>
    public override void TurnPlayerAfterRaycast_byLateUpdate()
    {
        base.TurnPlayerAfterRaycast_byLateUpdate();
        Vector2 raySrc = raycastFromTransform.position;
        if (CheckAndReturnTransformAfterRayCast(raySrc, transform.right, raycastLength, layerMask) != null)
        {
            Transform turnRayHitCollider = CheckAndReturnTransformAfterRayCast(raySrc, transform.right, raycastLength, layerMask);
            if (bulletProofActive && turnRayHitCollider.GetComponent<meWallLaserFence>())
            {
                ChangeRotation();
            }

            if (playerState == PlayerState.running && turnRayHitCollider.GetComponent<meProps>())
            {
                ChangeRotation();
            }
        }
    }


    /// <summary>
    /// Each kind of object has its own independent if, not an else chain, so a collider that
    /// carries several of these components sets off every matching branch in the order written.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        #region Regions
        if (other != null)
        {

            Transform otherTr = other.gameObject.GetComponent<Transform>();

            #region Bullet

            if (otherTr.GetComponent<meBullet>() != null)
            {
                // Bulletproof, post-revive relaxation and stealth each stop a bullet.
                if (!meGameManager.instance.relaxationAfterRevive && !stealthMode && !bulletProofActive)
                {
                    if (playerState == PlayerState.running || playerState == PlayerState.jumping)
                    {
                        DieByLaserWallOrZapperGun();
                        ResetPosAndDeactivateTransform(otherTr);
                        meObjectsPoolingManager.instance.ShowFlashEffect();
                        CheckFor5HitsFromEnemyGun();
                        FireEvent_DieByZapperGun();
                    }
                }

            }

            #endregion

            #region Dynamic Enemy

            // Without bulletproof nothing happens in this branch. An enemy already marked
            // isDynamicEnemyDied is skipped so it is not counted twice.
            if (otherTr.GetComponent<meEnemy_Dynamic>() != null && !otherTr.GetComponent<meEnemy_Dynamic>().isDynamicEnemyDied && bulletProofActive)
            {
                otherTr.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(otherTr.GetComponent<meEnemy_Dynamic>().enemyDieVFXName, otherTr.position);
                meGameManager.instance.DeathByDynamicEnemy++;
            }
            #endregion

            #region Static Enemy

            // Unlike the dynamic enemy, there is no already-died check here. Only bulletproof lets
            // the player destroy a static enemy on contact.
            if (otherTr.GetComponent<meEnemy_Static>() != null && bulletProofActive)
            {
                otherTr.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(otherTr.GetComponent<meEnemy_Static>().enemyDieVFXName, otherTr.position);
                meGameManager.instance.DeathByStaticEnemy++;
            }

            #endregion

            #region Missile

            // Missiles ignore bulletproof and are blocked only by relaxation or stealth.
            // DieByDynamicEnemyOrMissile itself ignores the hit while already dead or flying with
            // the jetpack; the VFX and missile deactivation below still run in that case, the
            // death event and the mission check only after a death.
            if (otherTr.GetComponent<meMissile>() != null && !meGameManager.instance.relaxationAfterRevive && !stealthMode)
            {
                DieByDynamicEnemyOrMissile(otherTr.GetComponent<meMissile>().transform);
                meVFX_Controller.PlayEffects("CS_VFX_CharacterMissile", transform.position);
                if (playerState == PlayerState.died)
                {
                    FireEvent_DieByMissile();
                    CheckForHitByMissile3TimesInOneSession();
                }
                otherTr.gameObject.SetActive(false);
            }

            #endregion

            #region PlayerLandedOnWall

            // Touching a meGameplayTrigger3 counts as a landing: jumping is allowed again, the
            // landed trigger goes off and footsteps restart. playerState is left unchanged.
            if (otherTr.GetComponent<meGameplayTrigger3>() != null)
            {
                playerLandedTrigger.gameObject.SetActive(false);
                StartCoroutine("PlayFootStepSound");
                landedCanJump = true;

            }

            #endregion

            #region LaserFence

            // Only the post-revive relaxation blocks this branch, not stealth or bulletproof. The
            // flash, the analytics event and both mission updates still run when the player is
            // already dead or flying, even though the death guard ignores the hit.
            if (otherTr.GetComponent<meWallLaserFence>() != null && !meGameManager.instance.relaxationAfterRevive)
            {
                DieByLaserWallOrZapperGun();
                meObjectsPoolingManager.instance.ShowFlashEffect();
                FireEvent_DieByLaserWall();
                // Both laser-wall missions read the isMissionChange flag of misssion entry 1, so
                // one flag decides whether both counters advance.
                if (!meGameManager.instance.missionController.misssion[1].isMissionChange) meGameManager.instance.missionHandler.checkMissionTask(missionType.BumpInto2LaserWall, 1);
                if (!meGameManager.instance.missionController.misssion[1].isMissionChange) meGameManager.instance.missionHandler.checkMissionTask(missionType.BumpInto50LaserWall, 1);
            }

            #endregion

            #region SideWolBrokenTrigger

            // Keeps the trigger so RevivePlayerAfterDeathByBrokenWall can later put the player
            // back at its height.
            if (otherTr.GetComponent<meSideWallBrokenTrigger>() != null && !meGameManager.instance.relaxationAfterRevive && playerState != PlayerState.flyingWithJetPack)
            {
                tempBrokenWallTriggerTransform = otherTr;
                DieByBrokenWallFall();

            }

            #endregion

            #region PlayerOnRoof

            // Reaching the roof ends every power-up, takes jump control away and turns the missile
            // controller off.
            if (otherTr.GetComponent<mePlayerOnRoofTrigger>() != null)
            {
                DisableAllPowerUps();
                meGameManager.instance.TogglePlayerJumpControl(false);
                meObjectsPoolingManager.instance.missileController.gameObject.SetActive(false);

            }

            #endregion

            #region PowerUps

            // Every power-up pickup follows the same steps: apply the effect, play its sound, send
            // the pickup back to its parent's origin and hide it, count the power-up missions,
            // then log the pickup.
            if (otherTr.GetComponent<meBulletProof>())
            {
                EnableBulletProofEffect(otherTr.GetComponent<meBulletProof>());

                meAudioController.instance.powerUpsAudCont.PlayBulletProofCollected();

                ResetPosAndDeactivateTransform(otherTr);

                CheckForPickUp5PowerupsMission();
                CheckForPickUp25PowerupsMission();
                FireEvent_SetPowerup_ColllectedEvent("Bulletproof Collected");
            }
            if (otherTr.GetComponent<meCoinDoubler>())
            {
                EnableCoinDoublerEffect(otherTr.GetComponent<meCoinDoubler>());

                meAudioController.instance.powerUpsAudCont.PlayCoinDoublerCollected();

                ResetPosAndDeactivateTransform(otherTr);

                CheckForPickUp5PowerupsMission();
                CheckForPickUp25PowerupsMission();
                FireEvent_SetPowerup_ColllectedEvent("CoinDoubler Collected");
            }

            if (otherTr.GetComponent<meCoinMagnet>())
            {
                EnableMagnetEffect(otherTr.GetComponent<meCoinMagnet>());

                meAudioController.instance.powerUpsAudCont.PlayMagnetCollected();

                ResetPosAndDeactivateTransform(otherTr);

                CheckForPickUp5PowerupsMission();
                CheckForPickUp25PowerupsMission();
                FireEvent_SetPowerup_ColllectedEvent("CoinMagnet Collected");
            }

            #endregion

            #region ConfettiVFX

            if (otherTr.GetComponent<meFloorRecordScore>())
            {
                otherTr.GetComponent<meFloorRecordScore>().PlayConfettiVFX();
            }

            #endregion

            #region ExtraLife

            if (otherTr.GetComponent<meExtraLifePack>() != null)
            {
                // Lives takes the pack's value rather than adding to it. A pack whose
                // noOfExtraLife is 1 leaves Lives at 1 whether it was 0 or 3 before.
                Lives = otherTr.GetComponent<meExtraLifePack>().noOfExtraLife;
                playerVfxs.lifeCollect.SetActive(true);
                meAudioController.instance.powerUpsAudCont.PlayExtraLifeCollected();
                
                ResetPosAndDeactivateTransform(otherTr);
                CheckForPickUp5PowerupsMission();
                CheckForPickUp25PowerupsMission();
                FireEvent_SetPowerup_ColllectedEvent("ExtraLife Collected");
            }

            #endregion

            #region JetPack

            // While jumping the flight is deferred until landing. While running it starts at once.
            // In any other state, such as already flying, the pack only raises the floor target.
            // For example, a 10-floor pack picked up while flying with a target of 5 makes the
            // target 15.
            if (otherTr.GetComponent<meJetPack>())
            {
                if (playerState == PlayerState.jumping)
                {
                    jetPackGotWhileJumping = true;
                }
                if (playerState == PlayerState.running)
                {
                    JetPackFly();
                }

                meAudioController.instance.powerUpsAudCont.PlayJetPackCollected();

                // The jetpack count is added whatever state the player is in.
                jetPackFloorCountTarget += otherTr.GetComponent<meJetPack>().noOfFloorToTravel;

                ResetPosAndDeactivateTransform(otherTr);

                CheckForPickUp5PowerupsMission();
                CheckForPickUp2JetPacksInOneSession();
                CheckForPickUp5JetPacksInOneSession();
                FireEvent_SetPowerup_ColllectedEvent("JetPack Collected");
            }

            #endregion

            #region Coin

            if (otherTr.GetComponent<meCoin>() != null)
            {
                meAudioController.instance.PlayCoinCollectedSound();

                ResetPosAndDeactivateTransform(otherTr);
                // The coin doubler makes each meCoin worth 2 instead of 1.
                if (coinDoublerActive)
                {
                    meGameManager.instance.UpdateCoins(2, meGameManager.CoinCollectState.InGame);

                }
                else
                {
                    meGameManager.instance.UpdateCoins(1, meGameManager.CoinCollectState.InGame);
                }

            }
            // Coins tagged PCoin always add 1, even with the coin doubler active, and take the
            // same pooled-hide path.
            if(other.gameObject.tag == "PCoin")
            {
                meGameManager.instance.UpdateCoins(1, meGameManager.CoinCollectState.InGame);
                meAudioController.instance.PlayCoinCollectedSound();
                ResetPosAndDeactivateTransform(otherTr);
            }
            #endregion

        }
        #endregion

    }


    /// <summary>
    /// Only acts during jetpack flight, where floors are counted as the player rises out of them.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other != null)
        {

            Transform otherTr = other.gameObject.GetComponent<Transform>();
            if (playerState == PlayerState.flyingWithJetPack)
            {
                // Leaving a roof floor base ends the flight at once. The early return skips
                // ActivateNextFloor for that collider.
                if (otherTr.GetComponent<meRoofFloorBase>() != null)
                {
                    ToggleAsJetPackPlayer(false);
                    playerLandedTrigger.gameObject.SetActive(false);
                    jetPackGotWhileJumping = false;
                    return;
                }

                else if (otherTr.GetComponent<meFloorBase>())
                {
                    cameraController.ShakeCamera();
                    jetPackMovingFloorCount++;
                    CheckForTravel100FloorsWithJetPack();

                    // The count has to pass the target, not just reach it. With a target of 10,
                    // flight ends as the 11th floor collider is left behind.
                    if (jetPackMovingFloorCount > jetPackFloorCountTarget)
                    {
                        ToggleAsJetPackPlayer(false);
                        jetPackGotWhileJumping = false;
                        jetPackFloorCountTarget = 0;
                    }
                }

                // Runs for every collider left behind during flight except a roof base, including
                // colliders that are not floors.
                ActivateNextFloor();
            }
        }
    }



    public void TogglePlayerHeadHitOnlyForBreakables(bool _trueActivateFalseDeactivate)
    {
        headHitOnlyForBreakables.gameObject.SetActive(_trueActivateFalseDeactivate);
    }


    /// <summary>
    /// Puts the player in the running state with jumping allowed, then loads the equipped helmet.
    /// </summary>
    public void OnPlayButtonClicked()
    {
        MakePlayerJump();
        SetCurrentHelmet();
    }

    /// <summary>
    /// Walks every store helmet. If more than one is Equipped, the last one wins. If none is, the
    /// helmet fields keep their values and no run animation is started.
    /// </summary>
    public void SetCurrentHelmet()
    {
        for (int i = 0; i < meGameManager.instance.helmetController._helmets.Count; i++)
        {
            if (meGameManager.instance.helmetController._helmets[i].state == cs_StoreHelmetController.Helmet.State.Equipped)
            {

                playerCurrentHelmet = meGameManager.instance.helmetController._helmets[i].type;

                // Copying the helmet into the temp field gives deaths and mystery boxes a helmet
                // to return to.
                playerTempCurrentHelmet = playerCurrentHelmet;

                plAnimationController.RunAnimation();

            }
        }
    }
    /// <summary>
    /// Only a running player with landedCanJump set can jump. The jump resets the missile timer,
    /// schedules the landed trigger and blocks further jumps until a landing clears the way.
    /// </summary>
    public void JumpPlayer()
    {
        if (landedCanJump && playerState == PlayerState.running)
        {
            playerState = PlayerState.jumping;
            plAnimationController.JumpAnimation();

            // The two branches exclude each other: a roof jump uses jumpForceFromRoof, every other
            // jump uses jumpForceNormal.
            if (isJumpingFromRoof == false)
            {
                rb.velocity += jumpForceNormal * Vector2.up;
            }
            if (isJumpingFromRoof)
            {
                rb.velocity += jumpForceFromRoof * Vector2.up;
            }

            landedOnFloorTime = Time.time;

            if (missileFire != null)
            {
                StopCoroutine(missileFire);
            }

            // Unity will not start a coroutine on an inactive GameObject, so on an inactive object
            // the missile timer stays stopped until the next jump.
            if (gameObject.activeInHierarchy)
            {
                missileFire = StartCoroutine(CheckTimeAndFire());
            }



            // The landed trigger switches on 0.2 s after takeoff, so it is off at the moment of
            // the jump. Invoke looks the method up by its name string, so renaming
            // ActivatePlayerLandedTriggerer breaks this call without any compile error.
            Invoke("ActivatePlayerLandedTriggerer", 0.2f);
            // FireEvent_FirstJumpInGame sets playerJumpedFirstTime, so this event is logged only
            // once.
            if(!meGameManager.instance.playerJumpedFirstTime)
            {
                FireEvent_FirstJumpInGame();
            }
            PlayerCanJumpFalse();
        }
    }

    private void ActivateNextFloor()
    {
        nextFloorActivationTrack += 1;
        floorCountScore += 1;
    }
    private void ActivatePlayerLandedTriggerer()
    {
        playerLandedTrigger.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only marks the player dead. It plays no animation, schedules no revive and turns off no
    /// power-up.
    /// </summary>
    public void PlayerDieByDynamicEnemyWithAnimation()
    {
        if (playerState != PlayerState.died && playerState != PlayerState.flyingWithJetPack)
        {
            playerState = PlayerState.died;
        }
    }

    /// <summary>
    /// Kills the player unless they are already dead or flying with the jetpack. The fall animation
    /// depends on which side the hazard is on compared with the facing direction. For example, a
    /// player moving right at x 5 hit by a hazard at x 3 falls forward, and a hazard at x 7 makes
    /// them fall backward.
    /// </summary>
    public void DieByDynamicEnemyOrMissile(Transform _enemyOrMissilePos)
    {
        if (playerState != PlayerState.died && playerState != PlayerState.flyingWithJetPack)
        {
            playerState = PlayerState.died;
            SetHelmetAfterDie();


            if (movingRight && transform.position.x > _enemyOrMissilePos.position.x)
            {
                plAnimationController.PlayerDieAnimationFrontFalling();
            }
            else if ((movingRight && transform.position.x < _enemyOrMissilePos.position.x))
            {
                plAnimationController.PlayerDieAnimationBackFalling();
            }

            else if (!movingRight && transform.position.x > _enemyOrMissilePos.position.x)
            {
                plAnimationController.PlayerDieAnimationBackFalling();
            }
            else if (!movingRight && transform.position.x <= _enemyOrMissilePos.position.x)
            {
                plAnimationController.PlayerDieAnimationFrontFalling();
            }



            // The knockback points away from the hazard with a fixed upward part. Scaling by the
            // fixed time step makes an impulse of 20 units at 0.02 s, whatever the frame rate.
            Vector2 _dir = (transform.position - _enemyOrMissilePos.position).normalized;
            rb.AddForce(new Vector2(_dir.x * 1000, 1000) * Time.fixedDeltaTime, ForceMode2D.Impulse);
            plAnimationController.BlinkAndDisappearPlayer();
            // The revive or revive screen is scheduled first. Then the missile and its timer stop,
            // stealth and its bar turn off, and the hit sound plays.
            RevivePlayerOrReviveScreenNotByBrokenWallDie();
            DeactivateMissileAfterPlayerDeath();
            DeactivateStealthMode();
            plAudioController.PlayDeathSoundHit();
            // Counts every death through this method, deaths by dynamic enemy included.
            meGameManager.instance.DeathByMissile++;
        }
        
    }


    /// <summary>
    /// Same guard and death sequence as the missile path, but with the electric death animation and
    /// sound and no knockback.
    /// </summary>
    private void DieByLaserWallOrZapperGun()
    {

        if (playerState != PlayerState.died && playerState != PlayerState.flyingWithJetPack)
        {

            playerState = PlayerState.died;
            SetHelmetAfterDie();
            plAnimationController.PlayerDieAnimationByLaserWallOrZapperGun();
            RevivePlayerOrReviveScreenNotByBrokenWallDie();
            DeactivateMissileAfterPlayerDeath();
            DeactivateStealthMode();
            plAudioController.PlayDeathSoundElectric();
            meGameManager.instance.DeathByLaseFence++;
        }
    }


    /// <summary>
    /// Plays no death animation, sound or knockback and increments no death counter. It uses the
    /// broken-wall revive timing.
    /// </summary>
    private void DieByBrokenWallFall()
    {
        if (playerState != PlayerState.died && playerState != PlayerState.flyingWithJetPack)
        {
            playerState = PlayerState.died;
            SetHelmetAfterDie();
            RevivePlayerOrReviveScreenByBrokenWallDie();
            DeactivateMissileAfterPlayerDeath();
            DeactivateStealthMode();
        }
    }


    /// <summary>
    /// Restores the helmet saved before a mystery box reward or at equip time, so a box reward ends
    /// with the death. It clears stealth without hiding the progress bar.
    /// </summary>
    private void SetHelmetAfterDie()
    {
        playerCurrentHelmet = playerTempCurrentHelmet;
        stealthMode = false;
    }

    /// <summary>
    /// Every death event carries the floor reached, the chunk id and the helmet as text, plus a
    /// fixed cause string.
    /// </summary>
    public void FireEvent_DieByDynamicEnemy()
    {
        FireEvent_SetPlayerDeath(meGameManager.instance.currrentFloor.ToString(), meGameManager.instance.currentChunkId, playerCurrentHelmet.ToString(), "Death by DynamicEnemy");

    }

    private void FireEvent_DieByMissile()
    {
        FireEvent_SetPlayerDeath(meGameManager.instance.currrentFloor.ToString(), meGameManager.instance.currentChunkId, playerCurrentHelmet.ToString(),"Death by Missile");

    }
    private void FireEvent_DieByLaserWall()
    {
        FireEvent_SetPlayerDeath(meGameManager.instance.currrentFloor.ToString(), meGameManager.instance.currentChunkId, playerCurrentHelmet.ToString(), "Death by LaserWall");

    }

    private void FireEvent_DieByZapperGun()
    {
        FireEvent_SetPlayerDeath(meGameManager.instance.currrentFloor.ToString(), meGameManager.instance.currentChunkId, playerCurrentHelmet.ToString(), "Death by ZapperGun");

    }
    private void DeactivateMissileAfterPlayerDeath()
    {
        meObjectsPoolingManager.instance.missileController.DeactivateMissile();
        meObjectsPoolingManager.instance.missileController.PlayCollisionWithPlayerSound();
        
        if (missileFire != null)
        {
            StopCoroutine(missileFire);
        }
    }

    /// <summary>
    /// Logs the death and the high score. Then, on the first death of the run above floor 50, it
    /// sends both first-death messages before marking the first death as done, so neither message
    /// repeats.
    /// </summary>
    private void FireEvent_SetPlayerDeath(string floorNumber, string Chunk_ID, string HelmetID, string deathCause)
    {
        
        meAnalyticsManager.instance.SetPlayer_DeathEvent(floorNumber, Chunk_ID, HelmetID,deathCause);
        FireEvent_SetHigh_Score_OnDeathEvent();
        if(meGameManager.instance.currrentFloor>50 && !meGameManager.instance.playerDiedFirstTime)
        {
            meAnalyticsManager.instance.SetPlayer_FirstDeathEvent("Died On Floor No. - " + meGameManager.instance.currrentFloor.ToString());
        }
        if (meGameManager.instance.currrentFloor > 50 && !meGameManager.instance.playerDiedFirstTime)
        {
            meAnalyticsManager.instance.SetPlayer_FirstDeathEvent("Player has crossed first building.");
        }
        if (!meGameManager.instance.playerDiedFirstTime)
        {
            meGameManager.instance.playerDiedFirstTime = true;
        }
        

    }
    private void FireEvent_SetHigh_Score_OnDeathEvent()
    {
        meAnalyticsManager.instance.SetHigh_Score_OnDeathEvent(meGameManager.instance.highScoreRecord.ToString());
    }

    /// <summary>
    /// Only the building count is a live value. The other three arguments are fixed text.
    /// </summary>
    private void FireEvent_SetReviveEvent()
    {
        meAnalyticsManager.instance.SetReviveEvent("No. Of Coins Here", "True Or False", meObjectsPoolingManager.instance.pcgChunkController.buildingNoCountTrack.ToString(), "How Many Times PowerUps Has been Used.");
    }


    private void FireEvent_Mystery_Box(cs_StoreHelmetController.Helmets helmetAsReward)
    {

        meAnalyticsManager.instance.SetMystery_BoxEvent(meObjectsPoolingManager.instance.pcgChunkController.buildingNoCountTrack.ToString(), helmetAsReward.ToString());


    }
    
    /// <summary>
    /// Logs the first-jump screen event and marks the first jump as done, which stops JumpPlayer
    /// from calling this again.
    /// </summary>
    private void FireEvent_FirstJumpInGame()
    {
        meAnalyticsManager.instance.SetScreenEvent(meAnalyticsManager.Screens.First_Jump_In_Game);
        if (!meGameManager.instance.playerJumpedFirstTime)
        {
            meGameManager.instance.playerJumpedFirstTime = true;
        }

    }
    private void FireEvent_SetPowerup_ColllectedEvent(string _powerUpName)
    {
        meAnalyticsManager.instance.SetPowerup_CollectedEvent(_powerUpName);
    }

    /// <summary>
    /// Turns off all power-ups. With a life left, a revive and the flying extra-life icon both
    /// follow 3 s later. With none, the revive screen opens after 1 s. Invoke finds these methods
    /// by name, so their names must stay as written.
    /// </summary>
    private void RevivePlayerOrReviveScreenNotByBrokenWallDie()
    {
        DisableAllPowerUps();

        if (Lives > 0)
        {
            Invoke("RevivePlayer", 3.0f);
            Invoke("ShowMovingExtraLife", 3.0f);
        }

        else
        {
            Invoke("ShowReviveOption", 1.0f);
        }

    }

    /// <summary>
    /// Same as the other death scheduler, but the revive and the icon come after 2 s and the revive
    /// goes through the broken-wall version, which keeps the wall's height.
    /// </summary>
    public void RevivePlayerOrReviveScreenByBrokenWallDie()
    {
        DisableAllPowerUps();
        if (Lives > 0)
        {
            Invoke("RevivePlayerAfterDeathByBrokenWall", 2.0f);
            Invoke("ShowMovingExtraLife", 2.0f);
        }

        else
        {
            Invoke("ShowReviveOption", 1.0f);
        }

    }
    /// <summary>
    /// Starts the revive coroutine, which spends the life, then moves the player to the next
    /// building's x at once while keeping the current height. It counts the revive mission and the
    /// total.
    /// </summary>
    public void RevivePlayer()
    {
        StartCoroutine("RevivePlayerWithReviveAnimAndVFXs");
        transform.position = new Vector2(pcgChunkController.nextBuildingXpos, transform.position.y);
        plAudioController.PlayRevieSound();
        meGameManager.instance.missionHandler.checkMissionTask(missionType.UseSaveMeTwiceInASingleRun, 1);
        meGameManager.instance.totalReviveCount = meGameManager.instance.totalReviveCount + 1;

    }


    /// <summary>
    /// Only the Techno helmet grants stealth. For any other helmet this call does nothing.
    /// </summary>
    public void StartStealthMode_mePlayer()
    {
        if (playerCurrentHelmet == cs_StoreHelmetController.Helmets.Techno)
        {
            stealthMode = true;
            plAnimationController.BlinkPlayerInStealthMode();
        }
    }

    /// <summary>
    /// Shows the progress bar only for Techno and only if it is not already visible.
    /// </summary>
    public void EnableStealthModeUI()
    {
        if (playerCurrentHelmet == cs_StoreHelmetController.Helmets.Techno && !technoHelmetProgressBar.gameObject.activeInHierarchy)
        {
            technoHelmetProgressBar.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the stealth flag but leaves the progress bar visible, unlike DeactivateStealthMode.
    /// </summary>
    public void PauseStealthMode()
    {

        if (playerCurrentHelmet == cs_StoreHelmetController.Helmets.Techno)
        {
            if (stealthMode)
            {
                stealthMode = false;
            }
            
        }

    }
    public void DeactivateStealthMode()
    {
            stealthMode = false;
            technoHelmetProgressBar.gameObject.SetActive(false);
    }

    /// <summary>
    /// Relies on tempBrokenWallTriggerTransform having been set by the broken-wall branch of
    /// OnTriggerEnter2D. The player reappears at that trigger's height at the next building's x.
    /// </summary>
    public void RevivePlayerAfterDeathByBrokenWall()
    {
        StartCoroutine("RevivePlayerWithReviveAnimAndVFXs");
        transform.position = new Vector2 (pcgChunkController.nextBuildingXpos, tempBrokenWallTriggerTransform.position.y);
    }
    /// <summary>
    /// A static enemy hit from below is killed here and counted for both the session mission and
    /// the total. A dynamic enemy only adds to the total here.
    /// </summary>
    public void CheckCollidersByHeadHit(Collider2D other)
    {
        if (other != null)
        {

            Transform otherTr = other.GetComponent<Transform>();

            if (otherTr.GetComponent<meEnemy_Static>() != null)
            {
                otherTr.GetComponent<meEnemy_Static>().DieEnemy();
                CheckForDestroy10EnemiesInOneSession();
                meGameManager.instance.TotalEnemyKilled++;
            }
            // The dynamic enemy counts its session kill itself, on the same contact.
            if (otherTr.GetComponent<meEnemy_Dynamic>() != null)
                meGameManager.instance.TotalEnemyKilled++;

        }
    }


    /// <summary>
    /// Props are knocked away from the player. A mystery box gives its reward.
    /// </summary>
    public void CheckCollidersByHeadHitForProps(Collider2D other)
    {
        if (other != null)
        {

            Transform otherTr = other.GetComponent<Transform>();

            if (otherTr.GetComponent<meProps>() != null)
            {
                ApplyForceOnPropsOnHeadHit(otherTr);
            }

            if (otherTr.GetComponent<meMysteryBox>() != null)
            {
                GetAwardByMysteryBox(otherTr);

            }


        }
    }



    /// <summary>
    /// If a box reward is already active, the original helmet is restored first. That also clears
    /// the flag, so the second if always runs and a new reward always replaces the old one.
    /// </summary>
    public void GetAwardByMysteryBox(Transform _t)
    {
        if (mysteryBoxActive)
        {
            DeactivateMysteryBox();
        }

        if (mysteryBoxActive == false)
        {
            // Saves the helmet in effect before the reward, which after a restore is the original
            // one, so death or the next box can go back to it.
            playerTempCurrentHelmet = playerCurrentHelmet;
            meMysteryBox _mysteryBox = _t.GetComponent<meMysteryBox>();

            // The return value is not used. GiveRewardOfMystryBox has already stored the reward in
            // rewardHlemet.
            GiveRewardOfMystryBox(_mysteryBox);

            playerCurrentHelmet = rewardHlemet;
            FireEvent_Mystery_Box(playerCurrentHelmet);
            meVFX_Controller.PlayEffects(_mysteryBox.vfxName, _t.position);

            meAudioController.instance.powerUpsAudCont.PlayMysteryBoxCollected();

            if (playerState == PlayerState.flyingWithJetPack)
            {
                plAnimationController.JetPackAnimation();
            }
            if (playerState == PlayerState.running)
            {
                plAnimationController.RunAnimation();
            }
            if (playerState == PlayerState.jumping)
            {
                plAnimationController.JumpAnimation();
            }
            ResetPosAndDeactivateTransform(_t);

            // Slow motion for effect. Invoke delays run on scaled time, so 0.75 s at a time scale
            // of 0.4 lasts about 1.875 real seconds before MakeTimeSCaleNormal resets it.
            Time.timeScale = 0.4f;
            Invoke("MakeTimeSCaleNormal", 0.75f);

            mysteryBoxActive = true;
        }
    }


    void DeactivateMysteryBox()
    {
        playerCurrentHelmet = playerTempCurrentHelmet;
        mysteryBoxActive = false;
    }

    /// <summary>
    /// Resets the time scale to normal, then shows the stealth bar if the reward was the Techno
    /// helmet.
    /// </summary>
    void MakeTimeSCaleNormal()
    {
        Time.timeScale = 1;
        EnableStealthModeUI();
    }
    /// <summary>
    /// Called with colliders inside the magnet area. Only meCoin objects are pulled toward the
    /// player. Collecting happens later, when the coin touches the player itself.
    /// </summary>
    public void CheckCollidersByPlayerMagnetArea(Collider2D other)
    {
        if (other != null)
        {

            Transform otherTr = other.GetComponent<Transform>();
            if (otherTr.GetComponent<meCoin>() != null)
            {
                otherTr.GetComponent<meCoin>().MoveTowardPlayerByPlayerMagnetArea(transform);
            }


        }
    }

    /// <summary>
    /// Collects PCoin-tagged coins inside the parachute area for a single coin each, with no
    /// doubler check.
    /// </summary>
    public void CheckCollidersByPlayerParachuteArea(Collider2D other)
    {
        if (other != null)
        {

            Transform otherTr = other.GetComponent<Transform>();


            if (other.gameObject.tag == "PCoin")
            {
                meGameManager.instance.UpdateCoins(1, meGameManager.CoinCollectState.InGame);
                meAudioController.instance.PlayCoinCollectedSound();
                ResetPosAndDeactivateTransform(otherTr);
            }

        }
    }
    /// <summary>
    /// A landing on a floor or a breakable floor does one of two things. With a deferred jetpack
    /// the player starts flying, and otherwise the player lands normally. Either way the floor
    /// number is read from the meFloor's label and the floor missions are checked.
    /// </summary>
    public void CheckColliderByLandedTrigger(Collider2D other)
    {
        if (other != null)
        {
            Transform otherTr = other.GetComponent<Transform>();

            if (otherTr.GetComponent<meFloorBase>() != null || otherTr.GetComponent<meFloorBreakable>() != null)
            {

                if (playerState == PlayerState.jumping && !jetPackGotWhileJumping)
                {
                    LandPlayer();
                }

                if (playerState == PlayerState.jumping && jetPackGotWhileJumping)
                {
                    // The state has to be running before JetPackFly, because ToggleAsJetPackPlayer
                    // then sets flyingWithJetPack. It also keeps the normal-landing branch above
                    // from running twice.
                    playerState = PlayerState.running;
                    JetPackFly();
                }

                if (otherTr.GetComponent<meFloorBase>() != null && otherTr.GetComponent<meFloorBase>().GetComponentInParent<meFloor>() != null)
                {
                    // int.Parse throws if the floor label holds anything other than an integer.
                    meGameManager.instance.currrentFloor = int.Parse(otherTr.GetComponent<meFloorBase>().GetComponentInParent<meFloor>().floorNumText.text);
                    meGameManager.instance.checkBestFloor();
                    // Chunk id and toughness are only updated from a meFloorBase. A breakable
                    // floor updates the floor number alone, so the missile wait keeps the last
                    // solid floor's toughness.
                    meGameManager.instance.currentChunkId = otherTr.GetComponentInParent<meChunk>().chunkId;
                    landedOnChunkToughnessType = otherTr.GetComponentInParent<meChunkToughnessType>().toughnessTypeOfChunks;
                }

                if (otherTr.GetComponent<meFloorBreakable>() != null && otherTr.GetComponent<meFloorBreakable>().GetComponentInParent<meFloor>() != null)
                    meGameManager.instance.currrentFloor = int.Parse(otherTr.GetComponent<meFloorBreakable>().GetComponentInParent<meFloor>().floorNumText.text);

                // The thresholds are one below the mission numbers. Landing on floor 49 already
                // counts as reaching 50, and 99 counts as the 100th.
                if (!meGameManager.instance.missionController.misssion[4].isMissionChange && meGameManager.instance.currrentFloor >= 49) 
                    meGameManager.instance.missionHandler.checkMissionTask(missionType.Reach50Floor, 1);

                if (!meGameManager.instance.missionController.misssion[11].isMissionChange && meGameManager.instance.currrentFloor >= 99)
                    meGameManager.instance.missionHandler.checkMissionTask(missionType.GetToThe100thFloor, 1);

                if (meGameManager.instance.currrentFloor >= 99)
                    saveData.youRiched100Floors = true;

                if (!meGameManager.instance.missionController.misssion[56].isMissionChange && meGameManager.instance.currrentFloor >= 999)
                    meGameManager.instance.missionHandler.checkMissionTask(missionType.Reach1000thFloors, 1);

            }
        }
    }



    /// <summary>
    /// Finishes a normal landing: running again, jumping allowed, footsteps restarted, landed
    /// trigger off, land animation played.
    /// </summary>
    private void LandPlayer()
    {
        playerState = PlayerState.running;
        landedCanJump = true;
        StartCoroutine("PlayFootStepSound");
        playerLandedTrigger.gameObject.SetActive(false);
        plAnimationController.LandAnimation();
    }

    /// <summary>
    /// Asks the box for a random reward, then counts the mystery box mission once a different
    /// helmet comes up.
    /// </summary>
    private cs_StoreHelmetController.Helmets GiveRewardOfMystryBox(meMysteryBox _mysteryBox)
    {

        _mysteryBox.ChooseRandomReward();
        rewardHlemet = _mysteryBox.helmetAsReward;

        // Rerolls until the reward differs from the current helmet. If the box could only yield
        // the current helmet, this would recurse without end. The reroll's own call counts the
        // mission once.
        if (playerCurrentHelmet == rewardHlemet)
        {
            return GiveRewardOfMystryBox(_mysteryBox);
        }

        CheckForUseMysteryBoxMission();

        return rewardHlemet;
    }

    /// <summary>
    /// Moves the object to its parent's local origin, then hides it, which returns a pooled pickup
    /// or bullet to its idle place.
    /// </summary>
    private void ResetPosAndDeactivateTransform(Transform t)
    {

        t.localPosition = Vector2.zero;
        t.gameObject.SetActive(false);
    }

    /// <summary>
    /// Pushes the prop away from the player with an impulse of forceAmountByHeadHitOnProps, then
    /// moves it to layer 14.
    /// </summary>
    private void ApplyForceOnPropsOnHeadHit(Transform _t)
    {
        Vector2 _dir = (_t.position - transform.position).normalized;
        _t.GetComponent<Rigidbody2D>().AddForce(_dir * forceAmountByHeadHitOnProps, ForceMode2D.Impulse);
        _t.gameObject.layer = 14;
    }

    private Vector2 CoinInstantiationPosition(Transform t)
    {
        Vector2 _pos = new Vector2(t.position.x, transform.position.y + 0.5f);
        return _pos;
    }

    /// <summary>
    /// Stops the by-name footstep loop, so the string overload of StopCoroutine can reach it.
    /// </summary>
    public void PlayerCanJumpFalse()
    {
        landedCanJump = false;
        StopCoroutine("PlayFootStepSound");
    }

    /// <summary>
    /// Flight makes the body kinematic, so gravity and collisions no longer move it and
    /// FlyWithJetPack_byUpdate positions it directly. Ending flight clears the floor area, shows
    /// the shock wave, resets both jetpack counters, makes the body dynamic again and goes back to
    /// running.
    /// </summary>
    private void ToggleAsJetPackPlayer(bool _trueWithJetPackFalseNormal)
    {
        plJetPackChild.gameObject.SetActive(_trueWithJetPackFalseNormal);

        if (_trueWithJetPackFalseNormal)
        {
            playerState = PlayerState.flyingWithJetPack;
            rb.bodyType = RigidbodyType2D.Kinematic;
            plAudioController.PlayJetPackSound();
        }
        else if (!_trueWithJetPackFalseNormal)
        {
            floorClear.gameObject.SetActive(true);
            playerVfxs.reviveShokWaveVfx.gameObject.SetActive(true);
            playerState = PlayerState.running;

            landedCanJump = true;
            StartCoroutine("PlayFootStepSound");
            playerLandedTrigger.gameObject.SetActive(false);
            jetPackMovingFloorCount = 0;
            jetPackFloorCountTarget = 0;

            rb.bodyType = RigidbodyType2D.Dynamic;
            plAnimationController.RunAnimation();
            plAudioController.StopJetPackSound();
        }

    }

    /// <summary>
    /// Zeroing the velocity drops any fall or jump speed carried into the kinematic flight.
    /// </summary>
    private void JetPackFly()
    {
        ToggleAsJetPackPlayer(true);
        plAnimationController.JetPackAnimation();
        rb.velocity = Vector2.zero;
    }

    /// <summary>
    /// The target lies 1000 units above the player, so in practice it is never reached and the
    /// player rises at a steady moveWithJetPackSpeed units per second. At a speed of 10 and 60 fps
    /// that is about 0.17 units per frame.
    /// </summary>
    public void FlyWithJetPack_byUpdate()
    {
        if (playerState == PlayerState.flyingWithJetPack)
        {
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, transform.position.y + 1000f), Time.deltaTime * moveWithJetPackSpeed);
        }
    }



    #region Void for mission
    /// <summary>
    /// Each mission helper checks the isMissionChange flag of a fixed misssion index before
    /// reporting progress, so these indices have to match the mission list's order.
    /// </summary>
    private void CheckForPickUp5PowerupsMission()
    {
        if (!meGameManager.instance.missionController.misssion[10].isMissionChange)
            meGameManager.instance.missionHandler.checkMissionTask(missionType.PickUp5Powerups, 1);
    }
    private void CheckForPickUp25PowerupsMission()
    {
        if (!meGameManager.instance.missionController.misssion[40].isMissionChange)
            meGameManager.instance.missionHandler.checkMissionTask(missionType.PickupTotalOf25Powerups, 1);
    }
    private void CheckForUseMysteryBoxMission()
    {
        if (!meGameManager.instance.missionController.misssion[19].isMissionChange)
            meGameManager.instance.missionHandler.checkMissionTask(missionType.UseAMystryBox, 1);
    }


    private void CheckFor5HitsFromEnemyGun()
    {
        if (!meGameManager.instance.missionController.misssion[26].isMissionChange)
            meGameManager.instance.missionHandler.checkMissionTask(missionType.Get5HitsFromEnemyGun, 1);
    }


    /// <summary>
    /// The progress amount of 2 is reported on the second pickup of the session and again on every
    /// pickup after it.
    /// </summary>
    private void CheckForPickUp2JetPacksInOneSession()
    {
        if(!meGameManager.instance.missionController.misssion[6].isMissionChange && meGameManager.instance.currentSessionGoingOn)
        {
            
            // The 2-jetpack and 5-jetpack checks share this counter; the 5-jetpack check counts
            // the pickup only when this one doesn't.
            meGameManager.instance.jetPacksPickedUpCountInOneSession = meGameManager.instance.jetPacksPickedUpCountInOneSession + 1;
            if (meGameManager.instance.jetPacksPickedUpCountInOneSession >= 2)
            {
                meGameManager.instance.missionHandler.checkMissionTask(missionType.Pickup2JetPackInOneGame, 2);
            }

        }
    }

    /// <summary>
    /// Reports 5 once the shared session count reaches 5, then again on each later pickup while the
    /// mission stays open.
    /// </summary>
    private void CheckForPickUp5JetPacksInOneSession()
    {
        if (!meGameManager.instance.missionController.misssion[41].isMissionChange && meGameManager.instance.currentSessionGoingOn)
        {

            if (meGameManager.instance.missionController.misssion[6].isMissionChange)
                meGameManager.instance.jetPacksPickedUpCountInOneSession = meGameManager.instance.jetPacksPickedUpCountInOneSession + 1;
            if (meGameManager.instance.jetPacksPickedUpCountInOneSession >= 5)
            {
                meGameManager.instance.missionHandler.checkMissionTask(missionType.Pickup5JetPacksInOneGame, 5);
            }

        }
    }

    /// <summary>
    /// Only counts while a session is going on. Reports 10 on the tenth kill and on each kill after
    /// it.
    /// </summary>
    public void CheckForDestroy10EnemiesInOneSession()
    {
        if (!meGameManager.instance.missionController.misssion[21].isMissionChange && meGameManager.instance.currentSessionGoingOn)
        {
            meGameManager.instance.enemiesDestroyedInOneSession = meGameManager.instance.enemiesDestroyedInOneSession + 1;
            if (meGameManager.instance.enemiesDestroyedInOneSession >= 10)
            {
                meGameManager.instance.missionHandler.checkMissionTask(missionType.DestroyTotalOf10EnemiesInARun, 10);
            }
        }
    }

    /// <summary>
    /// Called only after a missile death has actually happened. Reports 3 from the third such death
    /// of the session on.
    /// </summary>
    private void CheckForHitByMissile3TimesInOneSession()
    {
        if (!meGameManager.instance.missionController.misssion[25].isMissionChange && meGameManager.instance.currentSessionGoingOn)
        {
            
            meGameManager.instance.hitCountByMissileInOneSession = meGameManager.instance.hitCountByMissileInOneSession + 1;
            if (meGameManager.instance.hitCountByMissileInOneSession >= 3)
            {
                meGameManager.instance.missionHandler.checkMissionTask(missionType.GetHitByAMissile3TimesInOneGame, 3);
            }

        }
    }

    /// <summary>
    /// Reports one floor for every floor collider left behind during jetpack flight.
    /// </summary>
    private void CheckForTravel100FloorsWithJetPack()
    {
        if (!meGameManager.instance.missionController.misssion[16].isMissionChange)
            meGameManager.instance.missionHandler.checkMissionTask(missionType.TravelTotalOf100FloorsWithJetPack, 1);
    }




    #endregion


    private void ShowFeedbackText()
    {
        textFeedback.ShowFeedbackText(transform.position, "+1 \n Hit");
    }

    /// <summary>
    /// Fires one missile, then stops the timer loop, so at most one missile fires per jump.
    /// </summary>
    private void ActivateMissile()
    {
        meObjectsPoolingManager.instance.missileController.ActivateMissile();
        if (missileFire != null)
        {
            StopCoroutine(missileFire);
        }

    }

    /// <summary>
    /// Returns true as soon as any current mission whose id matches an entry in misssion is flagged
    /// as changed, and false if none is.
    /// </summary>
    public bool isShowMissionMenu()
    {

        for (int i = 0; i < meGameManager.instance.missionController.misssion.Count; i++)
        {
            for (int j = 0; j < meGameManager.instance.missionController.currentMission.Count; j++)
            {
                if (meGameManager.instance.missionController.misssion[i].id == meGameManager.instance.missionController.currentMission[j].id
                    && meGameManager.instance.missionController.currentMission[j].isMissionChange)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reads currentRank[0], so currentRank must hold at least one entry. Returns true when that
    /// rank's id appears in rank and it is flagged isRankUp.
    /// </summary>
    public bool isShowRankMenu()
    {

        for (int i = 0; i < meGameManager.instance.missionController.rank.Count; i++)
        {
            if (meGameManager.instance.missionController.rank[i].id == meGameManager.instance.missionController.currentRank[0].id
                && meGameManager.instance.missionController.currentRank[0].isRankUp)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only reacts while running, jumping or dead, not while flying or reviving. reviveTry values
    /// of 1 or less show the revive offer. At 2 or more the count resets and the mission report
    /// opens if a mission changed, and the result screen opens if none did.
    /// </summary>
    private void ShowReviveOption()
    {

        if (playerState == PlayerState.running || playerState == PlayerState.jumping || playerState == PlayerState.died)
        {
            UIRoot.root.hud.showInReviveHUD();
            if (meGameManager.instance.reviveTry <= 1)
            {
                UIRoot.root.revive.Show();
            }
            if (meGameManager.instance.reviveTry >= 2)
            {

                meGameManager.instance.reviveTry = 0;

                if (isShowMissionMenu())
                {
                    Invoke("showMissionMenu", 0);
                }
                else
                {
                    Invoke("showResultMenu", 0);

                }

            }
        }
    }

    private void showMissionMenu()
    {
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        UIPopups.root.missionReportPop.Show();
    }

    private void showResultMenu()
    {
        UIRoot.root.bgInGame.SetActive(true);
        UIRoot.root.bgBlur.enabled = true;
        UIRoot.root.ReplaceNavigationFromTo(gameObject, UIRoot.root.result.gameObject);
        UIRoot.root.result.Show();
    }
    /// <summary>
    /// Places the extra-life icon 6 units to the left of and 16 units above the player and sends it
    /// toward the player's position at this moment.
    /// </summary>
    private void ShowMovingExtraLife() 
    {
        meObjectsPoolingManager.instance.movingExtraLife.transform.position = new Vector2(transform.position.x - 6.0f, transform.position.y + 16.0f);
        meObjectsPoolingManager.instance.movingExtraLife.gameObject.SetActive(true);
        meObjectsPoolingManager.instance.movingExtraLife.targetPos = transform.position;

    }


    private void RestartGame()
    {
        meGameManager.instance.RestartGame();
    }

    /// <summary>
    /// Ends a revive: running again, blinking for the relaxation period, jumping allowed, footsteps
    /// restarted and the landed trigger off.
    /// </summary>
    private void MakePlayerRunningAfterRevive()
    {
        playerState = PlayerState.running;
        plAnimationController.RunAnimation();
        plAnimationController.BlinkPlayerForRelaxation();
        landedCanJump = true;
        StartCoroutine("PlayFootStepSound");
        playerLandedTrigger.gameObject.SetActive(false);
    }
    void SetGravityScaleAndDrag(float _gravityScaleValue, float _dragValue)
    {
        rb.gravityScale = _gravityScaleValue;
        rb.drag = _dragValue;
    }

    /// <summary>
    /// The bag stays referenced until DettachParachute clears it.
    /// </summary>
    public void AttachParachute(meParachuteBag meParachuteBag_)
    {
        this.meParachuteBag = meParachuteBag_;
    }

    /// <summary>
    /// Stops the body and sets the pre-parachute drag, so the fall starts from rest at that drag.
    /// </summary>
    public void FallingFromBuildingForParachute()
    {
        rb.drag = fallingFromBuildingForParachuteLinearDrag;
        rb.velocity = Vector2.zero;
    }

    /// <summary>
    /// Turns on parachute and gyro steering, sets the high parachute drag, stops the body and turns
    /// the breakables-only head trigger off.
    /// </summary>
    public void ActivateParachute()
    {
        parachuteControls.enabled = true;
        rb.drag = withParachuteLinearDrag;
        rb.velocity = Vector2.zero;
        plAnimationController.ParachuteNormalAnimation();
        TogglePlayerHeadHitOnlyForBreakables(false);
        GetComponent<meGyroControl>().enabled = true;

    }

    /// <summary>
    /// Gives control back to the runner. Steering turns off, drag and gravity scale go back to
    /// their normal values and the roof-jump flag clears, so the next jump uses jumpForceNormal.
    /// </summary>
    public void DeActivateParachute()
    {
        parachuteControls.enabled = false;
        rb.drag = withoutParachuteLinearDrag;
        rb.velocity = Vector2.zero;
        rb.gravityScale = normalGravityScale;
        isJumpingFromRoof = false;
        GetComponent<meGyroControl>().enabled = false;
        plAnimationController.RunAnimation();

    }

    public void DettachParachute()
    {
        this.meParachuteBag = null;
    }

    /// <summary>
    /// If a magnet is already active, it is turned off first, so the new pickup sets the duration
    /// again. A coroutine started by name waits that many seconds and then turns the magnet off.
    /// </summary>
    void EnableMagnetEffect(meCoinMagnet coinMagnet)
    {
        if (magnetActive)
        {
            DisableMagnetEffect();
        }

        if (!magnetActive)
        {
            magnetEffectTimeDuration = coinMagnet.duration;
            magnetActive = true;
            UIRoot.root.hud.magnetPowerAmount = 1;
            playerMagnetArea.gameObject.SetActive(true);
            playerVfxs.magnet.SetActive(true);
            StartCoroutine("DisableMagnetEffectCoroutine");
        }
    }

    void DisableMagnetEffect()
    {
        magnetEffectTimeDuration = 0;
        magnetActive = false;
        playerVfxs.magnet.SetActive(false);
        playerMagnetArea.gameObject.SetActive(false);
    }


    /// <summary>
    /// Unlike the magnet and bulletproof, the coin doubler ends through Invoke after its duration,
    /// not through a coroutine.
    /// </summary>
    void EnableCoinDoublerEffect(meCoinDoubler coinDoubler)
    {
        if (coinDoublerActive)
        {
            DisableCoinDoublerEffect();
        }
        if (!coinDoublerActive)
        {
            coinDoublerTimeDuration = coinDoubler.duration;
            coinDoublerActive = true;
            UIRoot.root.hud.powerXAmount = 1;
            playerVfxs.coinDoublerEffect.SetActive(true);
            Invoke("DisableCoinDoublerEffect", coinDoublerTimeDuration);
        }
    }

    void DisableCoinDoublerEffect()
    {
        coinDoublerTimeDuration = 0;
        coinDoublerActive = false;
        playerVfxs.coinDoublerEffect.SetActive(false);
    }

    /// <summary>
    /// Bulletproof also turns on a protective area object, and a coroutine started by name ends the
    /// effect after the pickup's duration.
    /// </summary>
    void EnableBulletProofEffect(meBulletProof bulletProof)
    {
        if (bulletProofActive)
        {
            DisableBulletProofEffect();
        }

        if (!bulletProofActive)
        {
            buletProofTimeDuration = bulletProof.duration;
            bulletProofActive = true;
            UIRoot.root.hud.shildPowerAmount = 1;
            playerVfxs.bulletProof.SetActive(true);
            bulletProofProtecArea.gameObject.SetActive(true);
            StartCoroutine("DisableBulletProofEffectCoroutine");
        }
    }

    private void DisableBulletProofEffect()
    {
        buletProofTimeDuration = 0;
        bulletProofActive = false;
        playerVfxs.bulletProof.SetActive(false);
        bulletProofProtecArea.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns off all three timed effects whether or not they are active. Each one only clears flags
    /// and hides objects.
    /// </summary>
    private void DisableAllPowerUps()
    {
        DisableMagnetEffect();
        DisableBulletProofEffect();
        DisableCoinDoublerEffect();
    }


    /// <summary>
    /// Order matters. The state becomes running first, so ToggleAsJetPackPlayer(false) leaves the
    /// player running with counters cleared. The parachute and power-ups are then turned off and
    /// the player is made fully visible.
    /// </summary>
    public void SetPlayerOnGameRestart()
    {
        MakePlayerJump();
        DeActivateParachute();
        ToggleAsJetPackPlayer(false);
        DisableAllPowerUps();
        plAnimationController.MakePlayerFullyVisible();
        playerVfxs.reviveShokWaveVfx.gameObject.SetActive(false);
    }

    /// <summary>
    /// Despite the name, this makes no jump. It sets the running state and allows jumping.
    /// </summary>
    public void MakePlayerJump()
    {
        landedCanJump = true;
        playerState = PlayerState.running;
    }

    /// <summary>
    /// Moves the player straight to y 10, keeping x.
    /// </summary>
    public void TakePlayerDownAfterParachuteJump()
    {
        transform.position = new Vector2(transform.position.x, 10);
    }

    /// <summary>
    /// Needs both calls. The stored handle stops a timer started from an IEnumerator, and the
    /// string overload only stops coroutines started by name.
    /// </summary>
    public void StopMissileFireCoroutine()
    {
        if(missileFire != null)
        {
            StopCoroutine(missileFire);

        }
        StopCoroutine("CheckTimeAndFire");
    }
    

    #region COROUTINES

    /// <summary>
    /// WaitForSeconds reads the duration once when the coroutine starts, so later changes to
    /// magnetEffectTimeDuration do not lengthen or shorten a wait already running.
    /// </summary>
    IEnumerator DisableMagnetEffectCoroutine()
    {
        yield return new WaitForSeconds(magnetEffectTimeDuration);
        DisableMagnetEffect();
        yield return null;
        StopCoroutine("DisableMagnetEffectCoroutine");
    }

    IEnumerator DisableCoinDoublerEffectCoroutine()
    {
        yield return new WaitForSeconds(coinDoublerTimeDuration);
        DisableCoinDoublerEffect();
        yield return null;
        StopCoroutine("DisableCoinDoublerEffectCoroutine");
    }

    IEnumerator DisableBulletProofEffectCoroutine()
    {
        yield return new WaitForSeconds(buletProofTimeDuration);
        DisableBulletProofEffect();
        yield return null;
        StopCoroutine("DisableBulletProofEffectCoroutine");
    }

    /// <summary>
    /// Checks once a second after a 0.2 s start. For example, a jump at 10 s with a wait of 4 s and
    /// the player running: checks fall at 11.2, 12.2, 13.2 and 14.2 s, and the missile fires at
    /// 14.2 s. A missile fires only while running.
    /// </summary>
    IEnumerator CheckTimeAndFire()
    {
        yield return new WaitForSeconds(0.2f);
        while (true)
        {
            yield return new WaitForSeconds(1);

            if (Time.time > landedOnFloorTime + missileWaitTimeVEtoVH[landedOnChunkToughnessType] && playerState == PlayerState.running)
            {
                ActivateMissile();
            }
        }
    }

    /// <summary>
    /// Spends a life, but never lets Lives go below 0. About 3.4 s of revive effects follow: the
    /// shock wave, then the floor clear, then the relaxation flag that blocks bullets, missiles and
    /// hazards. Then the player runs again, with stealth if wearing the Techno helmet.
    /// </summary>
    IEnumerator RevivePlayerWithReviveAnimAndVFXs()
    {
        playerVfxs.reviveVfx.SetActive(true);
        plAnimationController.PlayerReviveAnimation();
        if (Lives <= 0)
        {
            Lives = 0;
        }
        else
        {
            Lives -= 1;
       
        }
        yield return new WaitForSeconds(3.2f);
        playerVfxs.reviveShokWaveVfx.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        floorClear.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        meGameManager.instance.relaxationAfterRevive = true;
        FireEvent_SetReviveEvent();
        MakePlayerRunningAfterRevive();
        StartStealthMode_mePlayer();
        EnableStealthModeUI();
        StopCoroutine("RevivePlayerWithReviveAnimAndVFXs");
    }


    /// <summary>
    /// Started by name in several places so the string overload of StopCoroutine can end it. If
    /// started while not running, it ends at once without playing a step.
    /// </summary>
    IEnumerator PlayFootStepSound()
    {
        // Footsteps loop only while the player runs: the loop ends at the first step after a
        // death or any other state, which is why every path back to running starts it again.
        if (playerState == PlayerState.running)
        {
            while (true)
            {
                yield return new WaitForSeconds(0.37f);
                if (playerState != PlayerState.running)
                    yield break;
                plAudioController.PlayFootStepClip();
            }
        }
        yield return null;

    }

    #endregion

}
