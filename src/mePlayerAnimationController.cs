/*
 * Drives the player's Spine visuals by switching between three skeletons (default, parachute,
 * death) and an electric death effect, and by picking a clip from the current helmet and the
 * requested action. Public methods map each game event either to RootAnimation for
 * default-skeleton actions or to the parachute setters. Each method that starts an animation first
 * calls DefaultParachuteOrDeathSkeletonToggle, so only the intended skeleton is active.
 * SetAnimation is the single place that writes Spine track 0, timeScale and loop. Visibility
 * effects work through the default skeleton's color alpha, set directly or by timed coroutines
 * that read and write state on mePlayer and meGameManager.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System.Collections;


public class mePlayerAnimationController : meAnimationController {
	
	[SerializeField]
	private mePlayer player;
	
	/// <summary>
	/// Skeleton used for running, jumping, landing, death falls, revive and jet pack; it is also
	/// the only one whose alpha the blink and fade methods change.
	/// </summary>
	[SerializeField]
	private SkeletonAnimation playerDefaultSkeletonAnimation;
    /// <summary>
    /// Shown only by the parachute methods, with its clip picked per helmet.
    /// </summary>
    [SerializeField]
    private SkeletonAnimation playerParachuteSkeletonAnimation;
	/// <summary>
	/// Only ever hidden here, by toggle cases 1, 2 and 4; case 3 leaves its active state as it is.
	/// </summary>
	[SerializeField]
	private SkeletonAnimation playerDeathSkeletonAnimation;

	/// <summary>
	/// Turned on only by toggle case 3 and off by the other cases.
	/// </summary>
	[SerializeField]
	private Transform vfxElectricDeath;

	/// <summary>
	/// Activated at the start of a laser or zapper death.
	/// </summary>
	[SerializeField]
	private Transform vfxElectricGunHit;
	
	//_______________________________PLAYER COLOR
	private Color opaqueColor = new Color(1, 1, 1, 1);
	/// <summary>
	/// White tints leave the skeleton's own colors unchanged, so only alpha varies: 1 is opaque,
	/// 0.3 is the blink state and 0 is hidden.
	/// </summary>
	private Color semiTransparentColor = new Color(1, 1, 1, 0.3f);
	private Color fullTransparentColor = new Color(1, 1, 1, 0);

	//_____________________________________HELMET ANIMATION TYPE
	private AnimationType animationType;
	/// <summary>
	/// Actions RootAnimation understands; none has no case there, so passing it logs an error and
	/// sets no clip, after the default skeleton has already been shown.
	/// </summary>
	public enum AnimationType {
		none,
		run,
		jump,
		land,
		dieFront,
		dieBack,
		revive,
		withJetPack
	}

	// Getting Player Reference
	private void Start () {
        // Replaces the inspector value with the mePlayer on this same GameObject; the helmet
        // switches and blink coroutines read it, so if that component is absent GetComponent
        // returns null and those reads throw.
        player = GetComponent<mePlayer> ();
	}

    #region _______PLAYER_GENERAL_ANIMATION_METHODS_______

    /// <summary>
    /// Run loops; its case in RootAnimation is also the only one that updates
    /// meAudioController.helmetIndex.
    /// </summary>
    public void RunAnimation() {
		RootAnimation (AnimationType.run, 1, true);
	}

	public void JumpAnimation() {
		RootAnimation (AnimationType.jump, 1, false);
	}

	/// <summary>
	/// Both calls set track 0 immediately, one after the other, so the run clip is the one left
	/// playing when this returns.
	/// </summary>
	public void LandAnimation() {
		RootAnimation (AnimationType.land, 1, false);
		RunAnimation ();
	}

	public void JetPackAnimation() {
		RootAnimation (AnimationType.withJetPack, 1, true);
	}

	public void PlayerDieAnimationFrontFalling() {
		RootAnimation (AnimationType.dieFront, 1, false);
	}

	public void PlayerDieAnimationBackFalling() {
		RootAnimation (AnimationType.dieBack, 1, false);
	}

	/// <summary>
	/// Timeline from the call: at 0 s the gun hit effect appears and the default skeleton goes
	/// fully transparent; at 0.3 s ShowElectricDeath hides the default and parachute skeletons and
	/// shows the electric death effect; at 2 s DisappearAfterSkeletonDie hides everything, and 0.1
	/// s later it re-enables the default skeleton, which stays transparent until its alpha is
	/// restored.
	/// </summary>
	public void PlayerDieAnimationByLaserWallOrZapperGun() {		
		vfxElectricGunHit.gameObject.SetActive (true);
		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, fullTransparentColor);
		// Invoke and StartCoroutine find these methods by their name strings at runtime, so
		// renaming ShowElectricDeath or DisappearAfterSkeletonDie means changing these strings
		// too; the compiler will not catch a mismatch.
		Invoke ("ShowElectricDeath", 0.3f);
		StartCoroutine ("DisappearAfterSkeletonDie");	
	}
	
	void ShowElectricDeath() {
		DefaultParachuteOrDeathSkeletonToggle (3);
	}

	/// <summary>
	/// Alpha is restored first because the death paths leave the default skeleton at 0.
	/// </summary>
	public void PlayerReviveAnimation() {
		MakePlayerFullyVisible ();
		RootAnimation (AnimationType.revive, 1, false);
	}

	public void MakePlayerFullyVisible() {
		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, opaqueColor);
	}

    #endregion _______PLAYER_GENERAL_ANIMATION_METHODS_______

    #region _______PLAYER_PLANE_AND_PARACHUTE_ANIMATION_METHODS_______

    /// <summary>
    /// Shows the default skeleton and loops the same clip for every helmet, unlike
    /// JetPackAnimation, which goes through RootAnimation's helmet switch.
    /// </summary>
    public void JetPackAnimation2(){
        DefaultParachuteOrDeathSkeletonToggle(1);
        SetAnimation(playerDefaultSkeletonAnimation, 1, "NormalHRunAnim", true);

    }

    public void ParachuteOpenAnimation() {
        DefaultParachuteOrDeathSkeletonToggle(2);
		SetOpenAnimation ();
    }

	/// <summary>
	/// Picks the clip from the store's equipped flags rather than player.playerCurrentHelmet:
	/// entries 0 to 5 are checked in order and the first Equipped one wins, so if only entry 2 is
	/// Equipped the cricket clip plays. If none is Equipped no clip is set, even though the
	/// parachute skeleton is already shown; _helmets must hold every index checked before a match.
	/// </summary>
	void SetOpenAnimation() {
		if (meGameManager.instance.helmetController._helmets [0].state == cs_StoreHelmetController.Helmet.State.Equipped) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_NormalHParachute_Open", false);
			return;
		} else if (meGameManager.instance.helmetController._helmets [1].state == cs_StoreHelmetController.Helmet.State.Equipped) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_WatermelonHParachute_Open", false);
			return;
		} else if (meGameManager.instance.helmetController._helmets [2].state == cs_StoreHelmetController.Helmet.State.Equipped) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_CricketfHParachute_Open", false);
			return;
		} else if (meGameManager.instance.helmetController._helmets [3].state == cs_StoreHelmetController.Helmet.State.Equipped) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BikersHParachute_Open", false);
			return;
		} else if (meGameManager.instance.helmetController._helmets [4].state == cs_StoreHelmetController.Helmet.State.Equipped) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BulletproofHParachute_Open", false);
			return;
		} else if (meGameManager.instance.helmetController._helmets [5].state == cs_StoreHelmetController.Helmet.State.Equipped) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_YamarajHParachute_Open", false);
			return;
		}
	}

    public void ParachuteNormalAnimation() {
        DefaultParachuteOrDeathSkeletonToggle(2);
		SetNormalAnimation ();
	}

	/// <summary>
	/// Looping clip chosen from player.playerCurrentHelmet; a helmet value outside the six listed
	/// sets nothing, so the parachute skeleton keeps its previous clip.
	/// </summary>
	void SetNormalAnimation() {
		if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Standard) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_NormalHParachute", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Melon) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_WatermelonHParachute", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Cricket) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_CricketfHParachute", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Techno) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BikersHParachute", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Tactical) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BulletproofHParachute", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Yamraj) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_YamarajHParachute", true);
			return;
		}
	}

    public void ParachuteLeftAnimation() {
        DefaultParachuteOrDeathSkeletonToggle(2);
		SetLeftAnimation ();
	}

	/// <summary>
	/// Same helmet mapping as SetNormalAnimation with the _Left clip names; SetRightAnimation
	/// mirrors it with _Right.
	/// </summary>
	void SetLeftAnimation() {
		if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Standard) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_NormalHParachute_Left", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Melon) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_WatermelonHParachute_Left", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Cricket) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_CricketfHParachute_Left", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Techno) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BikersHParachute_Left", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Tactical) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BulletproofHParachute_Left", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Yamraj) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_YamarajHParachute_Left", true);
			return;
		}
	}

	public void ParachuteRightAnimation() {
        DefaultParachuteOrDeathSkeletonToggle(2);
		SetRightAnimation ();
    }

	void SetRightAnimation() {
		if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Standard) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_NormalHParachute_Right", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Melon) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_WatermelonHParachute_Right", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Cricket) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_CricketfHParachute_Right", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Techno) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BikersHParachute_Right", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Tactical) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_BulletproofHParachute_Right", true);
			return;
		} else if (player.playerCurrentHelmet == cs_StoreHelmetController.Helmets.Yamraj) {
			SetAnimation (playerParachuteSkeletonAnimation, 1, "CS_YamarajHParachute_Right", true);
			return;
		}
	}

	#endregion _______PLAYER_PLANE_AND_PARACHUTE_ANIMATION_METHODS_______

    /// <summary>
    /// Every clip goes to track 0, so each call replaces whatever that skeleton was playing;
    /// callers here all pass timeScale 1, and the name must match an animation in that skeleton's
    /// data.
    /// </summary>
    void SetAnimation(SkeletonAnimation _skeletonAnimation, float _timeScale, string _animationName, bool _isLooping) {
		_skeletonAnimation.timeScale = _timeScale;
		_skeletonAnimation.loop = _isLooping;
		_skeletonAnimation.state.SetAnimation (0, _animationName, _isLooping);
	}


    #region _____EXTERNAL_METHODS_2

    public void BlinkAndDisappearPlayer() {
		// Runs about 1.8 s, ending with the player fully transparent and on the jump clip.
		StartCoroutine ("BlinkAnddisappearPlayerAfterDeathCoroutine");
	}

	/// <summary>
	/// The coroutine counts down player.relaxationTimeAfterRevive, so that value must be above 0
	/// here; otherwise the blink loop is skipped and the reset happens at once.
	/// </summary>
	public void BlinkPlayerForRelaxation() {
		StartCoroutine ("BlinkPlayerAfterReviveForRelaxationCoroutine");
	}

	/// <summary>
	/// Keeps blinking until player.stealthMode turns false, which is checked once per 0.4 s cycle.
	/// </summary>
	public void BlinkPlayerInStealthMode() {
		StartCoroutine ("BlinkPlayerInStealthModeCoroutine");
	}

    #endregion _____EXTERNAL_METHODS_2	

    /// <summary>
    /// Chooses which visuals are active: 1 shows only the default skeleton, 2 shows only the
    /// parachute skeleton, 3 hides both and shows the electric death effect, and 4 hides all four;
    /// any other value changes nothing.
    /// </summary>
    void DefaultParachuteOrDeathSkeletonToggle(int _condition) {
		switch (_condition) {
			case 1:
				playerDefaultSkeletonAnimation.gameObject.SetActive (true);
				playerParachuteSkeletonAnimation.gameObject.SetActive (false);
            playerDeathSkeletonAnimation.gameObject.SetActive(false);
				vfxElectricDeath.gameObject.SetActive (false);

            break;
			case 2:
				playerDefaultSkeletonAnimation.gameObject.SetActive (false);
				playerParachuteSkeletonAnimation.gameObject.SetActive (true);
            playerDeathSkeletonAnimation.gameObject.SetActive(false);
			vfxElectricDeath.gameObject.SetActive (false);

            break;
			case 3:
				playerDefaultSkeletonAnimation.gameObject.SetActive (false);
				playerParachuteSkeletonAnimation.gameObject.SetActive (false);
				vfxElectricDeath.gameObject.SetActive (true);

            break;
         case 4:
                playerDefaultSkeletonAnimation.gameObject.SetActive(false);
                playerParachuteSkeletonAnimation.gameObject.SetActive(false);
                playerDeathSkeletonAnimation.gameObject.SetActive(false);
                vfxElectricDeath.gameObject.SetActive(false);

            break;
        default:
				break;
		}
	}

	/// <summary>
	/// Forces the default skeleton on first, then picks a clip by action and helmet in a nested
	/// switch, with names built from a helmet prefix plus an action suffix: run with Melon gives
	/// CS_WatermelonH_RunAnim. A helmet outside the six cases sets no clip, so the default skeleton
	/// keeps its previous one.
	/// </summary>
	void RootAnimation(AnimationType _animationType, float _timeScale, bool _isLooping) {
        DefaultParachuteOrDeathSkeletonToggle(1);

		switch (_animationType) {
			case AnimationType.run:
				switch (player.playerCurrentHelmet) {
					case cs_StoreHelmetController.Helmets.Standard:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_NormalH_RunAnim", _isLooping);
						// helmetIndex is numbered 1 to 6 in this switch's own order (Techno 3,
						// Cricket 4), which differs from the _helmets order used by
						// SetOpenAnimation.
						meAudioController.instance.helmetIndex = 1;
						break;

					case cs_StoreHelmetController.Helmets.Melon:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_WatermelonH_RunAnim", _isLooping);
						meAudioController.instance.helmetIndex = 2;
						break;

					case cs_StoreHelmetController.Helmets.Techno:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BikersH_RunAnim", _isLooping);
						meAudioController.instance.helmetIndex = 3;
						break;

					case cs_StoreHelmetController.Helmets.Cricket:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_CricketfH_RunAnim", _isLooping);
						meAudioController.instance.helmetIndex = 4;
						break;

					case cs_StoreHelmetController.Helmets.Tactical:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BulletproofH_RunAnim", _isLooping);
						meAudioController.instance.helmetIndex = 5;
						break;

					case cs_StoreHelmetController.Helmets.Yamraj:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_YamarajH_RunAnim", _isLooping);
						meAudioController.instance.helmetIndex = 6;
						break;

					default:
						break;
				}
			break;

			case AnimationType.jump:
				switch (player.playerCurrentHelmet) {
					case cs_StoreHelmetController.Helmets.Standard:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_NormalH_jump", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Melon:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_WatermelonH_jump", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Techno:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BikersH_jump", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Cricket:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_CricketfH_jump", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Tactical:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BulletproofH_jump", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Yamraj:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_YamarajH_jump", _isLooping);
						break;
					default:
					break;
				}
			break;

			case AnimationType.land:
				switch (player.playerCurrentHelmet) {
					case cs_StoreHelmetController.Helmets.Standard:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_NormalH_Landing", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Melon:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_WatermelonH_Landing", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Techno:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BikersH_Landing", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Cricket:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_CricketfH_Landing", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Tactical:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BulletproofH_Landing", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Yamraj:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_YamarajH_Landing", _isLooping);
						break;
					default:
					break;
				}
			break;

			case AnimationType.dieFront:
				switch (player.playerCurrentHelmet) {
					case cs_StoreHelmetController.Helmets.Standard:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_NormalH_Death_Front", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Melon:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_WatermelonH_Death_Front", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Techno:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BikersH_Death_Front", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Cricket:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_CricketfH_Death_Front", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Tactical:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BulletproofH_Death_Front", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Yamraj:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_YamarajH_Death_Front", _isLooping);
						break;
					default:
					break;
				}
			break;

			case AnimationType.dieBack:
				switch (player.playerCurrentHelmet) {
					case cs_StoreHelmetController.Helmets.Standard:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_NormalH_Death_Back", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Melon:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_WatermelonH_Death_Back", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Techno:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BikersH_Death_Back", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Cricket:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_CricketfH_Death_Back", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Tactical:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BulletproofH_Death_Back", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Yamraj:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_YamarajH_Death_Back", _isLooping);
						break;
					default:
					break;
				}
			break;

			case AnimationType.revive:
				switch (player.playerCurrentHelmet) {
					case cs_StoreHelmetController.Helmets.Standard:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_NormalH_Revive", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Melon:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_WatermelonH_Revive", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Techno:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BikersH_Revive", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Cricket:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_CricketfH_Revive", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Tactical:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BulletproofH_Revive", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Yamraj:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_YamarajH_Revive", _isLooping);
						break;
					default:
					break;
				}
			break;

			case AnimationType.withJetPack:
				switch (player.playerCurrentHelmet) {
					case cs_StoreHelmetController.Helmets.Standard:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_NormalH_jetpack", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Melon:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_WatermelonH_jetpack", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Techno:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BikersH_jetpack", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Cricket:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_CricketfH_jetpack", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Tactical:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_BulletproofH_jetpack", _isLooping);
						break;
					case cs_StoreHelmetController.Helmets.Yamraj:
						SetAnimation (playerDefaultSkeletonAnimation, _timeScale, "CS_YamarajH_jetpack", _isLooping);
						break;
					default:
						break;
				}
			break;

			default:
				Debug.LogError ("Some Invalid Data.");
				break;
		}
	}

	/// <summary>
	/// Tints the whole skeleton, so the alpha applies to every attachment; callers here pass only
	/// the default skeleton.
	/// </summary>
	void SetDefaultPlayerAnimationColor(ISkeletonAnimation _skeletonAnimation, Color _c) {
		_skeletonAnimation.Skeleton.SetColor (_c);
	}

    #region _______COROUTINES_______

	/// <summary>
	/// Waits 1 s, then alternates 0.3 alpha and opaque twice in 0.2 s steps, so at about 1.8 s the
	/// skeleton goes fully transparent; JumpAnimation then puts the now invisible default skeleton
	/// on the jump clip.
	/// </summary>
	IEnumerator BlinkAnddisappearPlayerAfterDeathCoroutine() {
		yield return new WaitForSeconds (1);
		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, semiTransparentColor);
		yield return new WaitForSeconds (0.2f);
		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, opaqueColor);
		yield return new WaitForSeconds (0.2f);

		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, semiTransparentColor);
		yield return new WaitForSeconds (0.2f);
		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, opaqueColor);
		yield return new WaitForSeconds (0.2f);

		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, fullTransparentColor);
		JumpAnimation ();
		StopCoroutine ("BlinkAnddisappearPlayerAfterDeathCoroutine");
	}

	/// <summary>
	/// Each pass takes 0.4 s of scaled time but subtracts only 0.2 from the counter: starting at
	/// 0.5 the counter goes 0.3, 0.1, -0.1, so three passes blink for about 1.2 s.
	/// </summary>
	IEnumerator BlinkPlayerAfterReviveForRelaxationCoroutine() {
		while (player.relaxationTimeAfterRevive>0) {
			SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, semiTransparentColor);
			yield return new WaitForSeconds (0.2f);			
			SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, opaqueColor);
			yield return new WaitForSeconds (0.2f);

			player.relaxationTimeAfterRevive -= 0.2f;
		}

		// The game manager's relaxation flag is cleared only after blinking ends, and the counter
		// is reset to 0.5 for the next revive.
		meGameManager.instance.relaxationAfterRevive = false;
		player.relaxationTimeAfterRevive = 0.5f;
		StopCoroutine ("BlinkPlayerAfterReviveForRelaxationCoroutine");
	}

	IEnumerator BlinkPlayerInStealthModeCoroutine() {
		while (player.stealthMode) {
			SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, semiTransparentColor);
			yield return new WaitForSeconds (0.2f);
			SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, opaqueColor);
			yield return new WaitForSeconds (0.2f);
		}
		// Also covers the case where stealthMode was already false on entry and the loop never
		// ran.
		SetDefaultPlayerAnimationColor (playerDefaultSkeletonAnimation, opaqueColor);
		StopCoroutine ("BlinkPlayerInStealthModeCoroutine");
	}

	IEnumerator DisappearAfterSkeletonDie() {
		yield return new WaitForSeconds (2);		
		DefaultParachuteOrDeathSkeletonToggle (4);
		yield return new WaitForSeconds (0.1f);
		// Alpha is still 0 from the zapper death call, so the re-enabled skeleton stays invisible
		// until MakePlayerFullyVisible or PlayerReviveAnimation runs.
		DefaultParachuteOrDeathSkeletonToggle (1);
		StopCoroutine ("DisappearAfterSkeletonDie");
		
	}

    #endregion _______COROUTINES_______
}
