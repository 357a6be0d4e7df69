/*
 * Controls one breakable base block on a floor. Its type decides which sprite it shows and how it
 * reacts when the player's head trigger or a jet-pack flight touches it. meFloor sets
 * floorBreakableTypeIs and calls SetSprites, and 0.2 seconds later the sprite is taken from the
 * sprite sets on the parent meBreakablesBaseParent. On contact, the current helmet decides whether
 * the block is broken, which means deactivated, cracked, or left as it is. A static flag lets only
 * one block per 0.2 second window play the break effect, the sound and the helmet mission check.
 */
using UnityEngine;

public class meFloorBreakable : MonoBehaviour {

    // Components:
    [HideInInspector]
    public BoxCollider2D boxCol2d;
    private meBreakablesBaseParent breakablesParent;
    private SpriteRenderer spriteRendComp;



    // Enum to hold breakable type:
    public FloorBrekableTypeIs floorBreakableTypeIs;
    public enum FloorBrekableTypeIs {
        none,           // 0
        oneHitBreakable,   // 1
        twoHitBreakable,   // 2
        unBreakable,    // 3

        cracked,
    }



    // FUNCTIONS:

    // Use this for initialization
    void OnEnable() {
        // The components are looked up only on the first enable. Every enable then makes the
        // collider solid again, so a block its floor reactivates is solid until it is broken.
        if (!spriteRendComp && !boxCol2d) {
            spriteRendComp = GetComponent<SpriteRenderer>();
            boxCol2d = GetComponent<BoxCollider2D>();
            breakablesParent = GetComponentInParent<meBreakablesBaseParent>();
        }

        DisableIsTriggerOfBoxCol();
    }

    public void SetSprites() {
        Invoke("SetSpecificSpriteAndColliderOfBreakables", 0.2f);
    }

    /// <summary>
    /// Types none and cracked keep the current sprite, and the collider is made solid whether or
    /// not a sprite was set.
    /// </summary>
    private void SetSpecificSpriteAndColliderOfBreakables() {
        if (spriteRendComp != null && boxCol2d != null) {
            //Setting Specific Sprite
            if (floorBreakableTypeIs == FloorBrekableTypeIs.oneHitBreakable) {
                spriteRendComp.sprite = breakablesParent.oneHitBaseBreakable_Sprite;
            }
            else if (floorBreakableTypeIs == FloorBrekableTypeIs.twoHitBreakable) {
                spriteRendComp.sprite = breakablesParent.twoHitBaseBreakable_Sprite;
            }
            else if (floorBreakableTypeIs == FloorBrekableTypeIs.unBreakable) {
                spriteRendComp.sprite = breakablesParent.unBreakableBase_Sprite;
            }
        }

        DisableIsTriggerOfBoxCol();
    }

    private void DisableIsTriggerOfBoxCol() {
        boxCol2d.isTrigger = false;
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so the chosen index always falls
    /// within the cracked sprite array. The type changes to cracked only after 0.2 seconds, so
    /// during that window the block still counts as two-hit.
    /// </summary>
    public void SetTriggertToTwoHit() {
        if (floorBreakableTypeIs == FloorBrekableTypeIs.twoHitBreakable) {
            spriteRendComp.sprite =
                breakablesParent.crackedBaseBreakable_Sprite[UnityEngine.Random.Range(0,
                breakablesParent.crackedBaseBreakable_Sprite.Length)];
            Invoke("MakeTwoHitBreakableCracked", 0.2f);
        }
    }

    private void MakeTwoHitBreakableCracked() {
        floorBreakableTypeIs = FloorBrekableTypeIs.cracked;
    }

    /// <summary>
    /// During jet-pack flight, any trigger contact breaks the block, whatever entered it. Otherwise
    /// only a collider carrying meHeadHitTriggerOnlyForBreakables counts.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        if (other != null) {
            Transform otherTransform = other.gameObject.GetComponent<Transform>();
            
            if (meObjectsPoolingManager.instance.player.playerState == mePlayer.PlayerState.flyingWithJetPack) {
                JetPackFlyPerformance(this, transform);
            }
            else {
                if (otherTransform.GetComponent<meHeadHitTriggerOnlyForBreakables>() != null) {
                    HelmetSpecificPerformance(this, transform);
                }
            }
        }
    }

    /// <summary>
    /// Static, so a single flag is shared by every block. A contact that finds it set still breaks
    /// its block but plays no effect or sound.
    /// </summary>
    private static bool vfxPlayed;

    /// <summary>
    /// On one hit the steps run in order. First, one-hit and cracked blocks break. Next, helmets
    /// other than Standard and Yamraj crack a two-hit block. Then Tactical and Yamraj break two-hit
    /// blocks, and Yamraj also breaks unbreakable ones. Because cracking changes the type only
    /// after 0.2 seconds, a Tactical hit cracks and breaks a two-hit block at once. With the
    /// Standard helmet a two-hit or unbreakable block stays intact, yet the effect and sound below
    /// still play.
    /// </summary>
    private void HelmetSpecificPerformance(meFloorBreakable _floorBreakable, Transform _t) {
        if (_floorBreakable.floorBreakableTypeIs == FloorBrekableTypeIs.oneHitBreakable
            || _floorBreakable.floorBreakableTypeIs == FloorBrekableTypeIs.cracked) {
            // The collider becomes a trigger before the block is deactivated, and OnEnable makes
            // it solid again when the floor reactivates the block.
            _floorBreakable.boxCol2d.isTrigger = true;
            _floorBreakable.gameObject.SetActive(false);
        }

        // Every helmet but Standard and Yamraj cracks two-hit blocks.
        if (meObjectsPoolingManager.instance.player.playerCurrentHelmet != cs_StoreHelmetController.Helmets.Standard
            && meObjectsPoolingManager.instance.player.playerCurrentHelmet != cs_StoreHelmetController.Helmets.Yamraj) {
            if (_floorBreakable.floorBreakableTypeIs == FloorBrekableTypeIs.twoHitBreakable) {
                _floorBreakable.SetTriggertToTwoHit();
            }
        }

        switch (meObjectsPoolingManager.instance.player.playerCurrentHelmet) {
            case cs_StoreHelmetController.Helmets.Tactical:
                if (_floorBreakable.floorBreakableTypeIs == FloorBrekableTypeIs.twoHitBreakable) {
                    _floorBreakable.boxCol2d.isTrigger = true;
                    _floorBreakable.gameObject.SetActive(false);
                }

                break;

            case cs_StoreHelmetController.Helmets.Yamraj:
                if (_floorBreakable.floorBreakableTypeIs == FloorBrekableTypeIs.twoHitBreakable) {
                    _floorBreakable.boxCol2d.isTrigger = true;
                    _floorBreakable.gameObject.SetActive(false);
                }

                if (_floorBreakable.floorBreakableTypeIs == FloorBrekableTypeIs.unBreakable) {
                    _floorBreakable.boxCol2d.isTrigger = true;
                    _floorBreakable.gameObject.SetActive(false);
                }

                break;

            default:
                break;
        }
        if (!vfxPlayed) {
            PlayHelmetSpecificVFX(_t, meObjectsPoolingManager.instance.player.playerCurrentHelmet);
            // This sound is chosen by the type at the time of the hit; a block that breaks as
            // "cracked" plays the two-hit sound.
            PlayBreakableSpecificSFX(floorBreakableTypeIs);

            // preventing vfx from playing multiple times upon multiple collision with different breakable blocks:
            Invoke("InvertVfxPlayed", 0.2f);
            vfxPlayed = true;
        }
    }

    /// <summary>
    /// Breaks the block whatever its type, unbreakable included, and leaves isTrigger as it is.
    /// </summary>
    private void JetPackFlyPerformance(meFloorBreakable _floorBreakable, Transform _t) {
        _floorBreakable.gameObject.SetActive(false);

        if (!vfxPlayed) {
            PlayHelmetSpecificVFX(_t, meObjectsPoolingManager.instance.player.playerCurrentHelmet);
            PlayBreakableSpecificSFX(floorBreakableTypeIs);

            // preventing vfx from playing multiple times upon multiple collision with different breakable blocks:
            Invoke("InvertVfxPlayed", 0.2f);
            vfxPlayed = true;
        }
    }

    /// <summary>
    /// Called through a name-based Invoke 0.2 seconds after a block sets the flag, which opens the
    /// window for the next effect.
    /// </summary>
    private void InvertVfxPlayed() {
        vfxPlayed = false;
    }

    private void PlayHelmetSpecificVFX(Transform _transformPos, cs_StoreHelmetController.Helmets playerCurrentHelmet) {
        // Effects appear 0.4 units above the block's position.
        Vector2 breakablePos = new Vector2(_transformPos.position.x, _transformPos.position.y + 0.4f);

        // Melon has its own break effect and the other listed helmets share the normal one. Every
        // listed helmet except Standard also reports mission progress. A helmet not listed gets
        // neither.
        switch (playerCurrentHelmet) {
            case cs_StoreHelmetController.Helmets.Standard:
                meVFX_Controller.PlayEffects("CS_VFX_NormalWallBreaking", breakablePos);
                break;

            case cs_StoreHelmetController.Helmets.Melon:
                meVFX_Controller.PlayEffects("CS_VFX_WaterMelonWallBreak", breakablePos);
                CheckForUseWalterHelmetMission();
                break;

            case cs_StoreHelmetController.Helmets.Cricket:
                meVFX_Controller.PlayEffects("CS_VFX_NormalWallBreaking", breakablePos);
                CheckForUseCricketHelmetMission();
                break;

            case cs_StoreHelmetController.Helmets.Techno:
                meVFX_Controller.PlayEffects("CS_VFX_NormalWallBreaking", breakablePos);
                CheckForUseTechnoHelmetMission();
                break;

            case cs_StoreHelmetController.Helmets.Tactical:
                meVFX_Controller.PlayEffects("CS_VFX_NormalWallBreaking", breakablePos);
                CheckForUseTacticalHelmetMission();
                break;

            case cs_StoreHelmetController.Helmets.Yamraj:
                meVFX_Controller.PlayEffects("CS_VFX_NormalWallBreaking", breakablePos);
                CheckForUseYamrajHelmetMission();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// A type of none plays nothing.
    /// </summary>
    private void PlayBreakableSpecificSFX(FloorBrekableTypeIs _floorBreakableType) {
        switch (_floorBreakableType) {
            case FloorBrekableTypeIs.oneHitBreakable:
                meAudioController.instance.PlayOneHitSound();
                break;

            case FloorBrekableTypeIs.twoHitBreakable:
            case FloorBrekableTypeIs.cracked:
                meAudioController.instance.PlayTwoHitSound();
                break;

            case FloorBrekableTypeIs.unBreakable:
                meAudioController.instance.PlayUnbreakableSound();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Passes a count of 1 to the mission handler only while the mission entry at this fixed index
    /// has isMissionChange false. Each helmet check below follows the same pattern with its own
    /// index and mission type.
    /// </summary>
    private void CheckForUseWalterHelmetMission() {
        if (!meGameManager.instance.missionController.misssion[12].isMissionChange) {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.UseWaterMelonHelmet, 1);
        }
    }

    private void CheckForUseCricketHelmetMission() {
        if (!meGameManager.instance.missionController.misssion[24].isMissionChange) {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.UseCricketHelmet, 1);
        }
    }

    private void CheckForUseTechnoHelmetMission() {
        if (!meGameManager.instance.missionController.misssion[33].isMissionChange) {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.UseTechnoHelmet, 1);
        }
    }

    private void CheckForUseTacticalHelmetMission() {
        if (!meGameManager.instance.missionController.misssion[38].isMissionChange) {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.UseTacticalHelmet, 1);
        }
    }

    private void CheckForUseYamrajHelmetMission() {
        if (!meGameManager.instance.missionController.misssion[55].isMissionChange) {
            meGameManager.instance.missionHandler.checkMissionTask(missionType.UseYamrajHelmet, 1);
        }
    }
}
