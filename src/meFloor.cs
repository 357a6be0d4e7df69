/*
 * Sets up one floor of the building. It decides which side walls and laser fences show, whether
 * each breakable base block is one-hit, two-hit or unbreakable, and whether the floor carries the
 * high-score marker or the tap-to-jump hint. ActivateBreakablesAndSetFloorAccordingly is the main
 * entry. It reactivates the cached breakable children, assigns their types from
 * floorBaseBreakablesComboNum and asks each block to refresh its sprite. It then shows the floor
 * number and applies the floorWallType layout 0.1 seconds later. SetFloorNum and
 * SetRecordHighScore work against counters and flags on the meGameManager singleton, and
 * ContentsOfTheFloor gathers the scene references all of this switches on and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class meFloor : MonoBehaviour {

    //VARIABLES:

    // Floor Number:
    public Text floorNumText;
    /// <summary>
    /// Made visible by ActivateBreakablesAndSetFloorAccordingly; meFloorNumber hides itself again
    /// when the player touches it.
    /// </summary>
    public meFloorNumber floorNumber;
    /// <summary>
    /// Must have every reference that this class uses assigned in the Inspector, or the activation
    /// methods below throw a NullReferenceException.
    /// </summary>
    public ContentsOfTheFloor contentsOfTheFloor;

    // Floor Wall Type:
    public FloorWallType floorWallType;
    /// <summary>
    /// Chooses a layout in SetFloorBaseBreakablesAccordingly. A value of 1 or 2 gives every block
    /// the same type, 3 to 17 split the blocks at a fixed index, and any other value leaves the
    /// existing types unchanged.
    /// </summary>
    public int floorBaseBreakablesComboNum;

    // Floor Breakable Type:
    private meFloorBreakable[] breakableChilds;
    /// <summary>
    /// Set after the first lookup so the child search runs only once; later calls reuse the same
    /// array even if the hierarchy has changed.
    /// </summary>
    private bool breakableChildHasBeenGot;

    //ENUM:

    // Floor Wall Type:
    public enum FloorWallType {
        /// <summary>
        /// Each value stands for one fixed combination of the four side pieces, applied by
        /// SetFloorAcordingly.
        /// </summary>
        normalFloor,                    // 0
        leftSideBrokenWall,             // 1
        rightSideBrokenWall,            // 2
        bothSideBrokenWall,             // 3
        leftSideLaser,                  // 4
        rightSideLaser,                 // 5
        bothSideLaser,                  // 6
        leftSideBrokenRightSideLaser,   // 7
        leftsideLaserRightSideBroken    // 8
    }

    //FUNCTIONS:

    private void Start() {
        // Activating Side Walls and Laser Fences:
        if (!meGameManager.instance.relaxationAfterRevive) {
            // Passing true includes inactive children, so walls that an earlier layout switched
            // off are turned back on. While relaxationAfterRevive is set, the walls keep whatever
            // state they had.
            meFloorSideWall[] floorSideWall_Childs = GetComponentsInChildren<meFloorSideWall>(true);
            for (int i = 0; i < floorSideWall_Childs.Length; i++) {
                if (!floorSideWall_Childs[i].gameObject.activeInHierarchy) {
                    floorSideWall_Childs[i].gameObject.SetActive(true);
                }
            }
        }
    }

    private void OnEnable() {
    }

    /// <summary>
    /// Activating the blocks first runs each block's OnEnable. That caches the renderer and
    /// collider its delayed sprite update reads, and makes its collider solid again.
    /// </summary>
    public void ActivateBreakablesAndSetFloorAccordingly() {
        // Activating all breakables of the particular floor:
        ActivateAllBreakables();

        // Activating floor number:
        floorNumber.gameObject.SetActive(true);

        // Invoke finds the method by its string name, so renaming SetFloorAccordingylWithDelay
        // without updating this string stops the wall layout from ever being applied.
        Invoke("SetFloorAccordingylWithDelay", 0.1f);
    }

    /// <summary>
    /// Hands this floor's label to the game manager, which does the counting and fills in the text.
    /// </summary>
    public void SetFloorNum() {
        // Setting up the floor number text:
        meGameManager.instance.IncreaseFloorCounterAndSetFloorNum(floorNumText);
    }

    private void ActivateAllBreakables() {
        // GetComponentsInChildren with false skips inactive blocks. The cache therefore holds only
        // the blocks that are active on the first call, and any block inactive at that moment is
        // never reactivated or typed by this floor.
        if (!breakableChildHasBeenGot) {
            // Initializing the Breakable Childs and setting them InActive on
            // starting if their parent is not Active:
            breakableChilds = contentsOfTheFloor.breakablesParent.GetComponentsInChildren<meFloorBreakable>(false);
            breakableChildHasBeenGot = true;
        }

        // Breaking a block only deactivates it, so reactivating every cached block restores all
        // the blocks on this floor.
        foreach (meFloorBreakable child in breakableChilds) {
            child.gameObject.SetActive(true);
        }

        // Types are assigned after activation, and the sprite refresh that follows reads the new
        // type.
        SetFloorBaseBreakablesAccordingly(floorBaseBreakablesComboNum);
    }

    private void SetFloorAccordingylWithDelay() {
        SetFloorAcordingly(floorWallType);
    }

    public void SetRecordHighScore() {
        // Before the player's first jump, the single pooled tap-to-jump hint is parented to the
        // floor whose count is 2 and centered on it.
        if (!meGameManager.instance.playerJumpedFirstTime && meGameManager.instance.floorCount == 2) {
            meObjectsPoolingManager.instance.tapToJumpFloorInstruction.transform.parent = transform;
            meObjectsPoolingManager.instance.tapToJumpFloorInstruction.transform.localPosition = Vector3.zero;
            meObjectsPoolingManager.instance.tapToJumpFloorInstruction.SetActive(true);
        }

        // Once the player has jumped, the hint is detached from any floor and hidden. This runs on
        // every call, not only on the first call after the jump.
        if (meGameManager.instance.playerJumpedFirstTime) {
            meObjectsPoolingManager.instance.tapToJumpFloorInstruction.transform.parent = null;
            meObjectsPoolingManager.instance.tapToJumpFloorInstruction.transform.localPosition = Vector3.zero;
            meObjectsPoolingManager.instance.tapToJumpFloorInstruction.SetActive(false);
        }

        // Only the floor just past the record gets the marker. For example, with highScoreRecord
        // 25 the floor reached at floorCount 26 shows 25 and has its interactables hidden.
        if (meGameManager.instance.floorCount == meGameManager.instance.highScoreRecord + 1) {
            contentsOfTheFloor.floorRecordScore.SetScoreText(meGameManager.instance.highScoreRecord);
            contentsOfTheFloor.floorRecordScore.gameObject.SetActive(true);
            contentsOfTheFloor.floorInteractablesParent.gameObject.SetActive(false);
        }
        else {
            // Every other floor hides the marker, so it does not stay visible from an earlier
            // setup.
            contentsOfTheFloor.floorRecordScore.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each case calls ToggleFloorContents(leftWall, rightWall, leftLaser, rightLaser), and a laser
    /// is switched on only on a side whose wall is off. For example, leftSideLaser gives (false,
    /// true, true, false): left wall off, right wall on, left fence on. An unmatched value changes
    /// nothing.
    /// </summary>
    private void SetFloorAcordingly(FloorWallType _floorWallType) {
        switch (_floorWallType) {
            case FloorWallType.normalFloor:
                ToggleFloorContents(true, true, false, false);
                break;

            case FloorWallType.leftSideBrokenWall:
                ToggleFloorContents(false, true, false, false);
                break;

            case FloorWallType.rightSideBrokenWall:
                ToggleFloorContents(true, false, false, false);
                break;

            case FloorWallType.bothSideBrokenWall:
                ToggleFloorContents(false, false, false, false);
                break;

            case FloorWallType.leftSideLaser:
                ToggleFloorContents(false, true, true, false);
                break;

            case FloorWallType.rightSideLaser:
                ToggleFloorContents(true, false, false, true);
                break;

            case FloorWallType.bothSideLaser:
                ToggleFloorContents(false, false, true, true);
                break;

            case FloorWallType.leftSideBrokenRightSideLaser:
                ToggleFloorContents(false, false, false, true);
                break;

            case FloorWallType.leftsideLaserRightSideBroken:
                ToggleFloorContents(false, false, true, false);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Blocks are indexed in the order GetComponentsInChildren returned them. Each split case gives
    /// indices below a fixed bound one type and the rest another, and the cases with no split give
    /// every block the same type.
    /// </summary>
    private void SetFloorBaseBreakablesAccordingly(int _floorBaseBreakablesCombo) {
        switch (_floorBaseBreakablesCombo) {
            //OneHit:
            case 1:
                for (int i = 0; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                break;

            //TwoHit:
            case 2:
                for (int i = 0; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            //MultiHit R
            case 3:
                // Example: with 12 blocks, indices 0–6 become one-hit and 7–11 become two-hit.
                // With 7 or fewer blocks the second loop does nothing and every block is one-hit.
                for (int i = 0; i < 7; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }
                for (int i = 7; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            //Unbreakable + OneHit R
            case 4:
                for (int i = 0; i < 7; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }
                for (int i = 7; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            //Unbreakable + OneHit L
            case 5:
                // The split cases index directly, so with a split of 10 the array must hold at
                // least 10 blocks. Otherwise an IndexOutOfRangeException ends the method before
                // any sprite refresh is scheduled.
                for (int i = 0; i < 10; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }
                for (int i = 10; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            //Unbreakable + OneHit L
            case 6:
                for (int i = 0; i < 4; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }
                for (int i = 4; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            //OneHit + TwoHit L
            case 7:
                for (int i = 0; i < 4; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }
                for (int i = 4; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            //OneHit + TwoHit L
            case 8:
                for (int i = 0; i < 6; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }
                for (int i = 6; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            //TwoHit + OneHit L
            case 9:
                for (int i = 0; i < 7; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }
                for (int i = 7; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                break;

            //Unbreakable L
            case 10:
                for (int i = 0; i < 7; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }
                for (int i = 7; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                break;

            //Unbreakable+OneHit L
            case 11:
                for (int i = 0; i < 5; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }
                for (int i = 5; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                break;

            //TwoHit L
            case 12:
                for (int i = 0; i < 10; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }
                for (int i = 10; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                break;

            //Two hit + One Hit R
            case 13:
                for (int i = 0; i < 8; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }
                for (int i = 8; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                break;

            //Unbreakable + OneHit L
            case 14:
                for (int i = 0; i < 10; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }
                for (int i = 10; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                break;

            //TwoHit + Unbreakable L
            case 15:
                for (int i = 0; i < 10; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }
                for (int i = 10; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            //TwoHit + Unbreakable L
            case 16:
                for (int i = 0; i < 7; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }
                for (int i = 7; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            //Unbreakable + TwoHit L
            case 17:
                for (int i = 0; i < 7; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }
                for (int i = 7; i < breakableChilds.Length; i++) {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            default:
                break;
        }

        // Runs for every combo value, unmatched ones included, so each block schedules a sprite
        // refresh 0.2 seconds later for whatever type it now has.
        for (int i = 0; i < breakableChilds.Length; i++) {
            breakableChilds[i].SetSprites();
        }
    }

    /// <summary>
    /// Plain on/off switches. Turning a meFloorSideWall off also hides its broken-wall child
    /// through that class's OnDisable.
    /// </summary>
    private void ToggleFloorContents(bool _leftSideWall, bool _rightSideWall, bool _leftSideLaser, bool _rightSideLaser) {
        contentsOfTheFloor.leftSideWall.gameObject.SetActive(_leftSideWall);
        contentsOfTheFloor.rightSideWall.gameObject.SetActive(_rightSideWall);
        contentsOfTheFloor.leftWallLaserFence.gameObject.SetActive(_leftSideLaser);
        contentsOfTheFloor.rightSideLaserFence.gameObject.SetActive(_rightSideLaser);
    }
}

/// <summary>
/// Serializable so Unity shows these references as a nested group in meFloor's Inspector. It holds
/// references only and has no behavior.
/// </summary>
[System.Serializable]
public class ContentsOfTheFloor {
    public Transform leftSideWall;
    public Transform rightSideWall;
    public Transform leftSideBrokenWallTrigger;
    public Transform rightSideBrokenWallTrigger;
    public Transform leftWallLaserFence;
    public Transform rightSideLaserFence;

    /// <summary>
    /// Searched for meFloorBreakable children only once, by ActivateAllBreakables.
    /// </summary>
    public Transform breakablesParent;
    /// <summary>
    /// Filled in and shown by SetRecordHighScore only on the floor right after the high-score
    /// record.
    /// </summary>
    public meFloorRecordScore floorRecordScore;
    /// <summary>
    /// Hidden on the record floor by SetRecordHighScore.
    /// </summary>
    public meFloorInteractables floorInteractablesParent;
    public SpriteRenderer spriteRenderer;
}
