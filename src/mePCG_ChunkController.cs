/*
 * Builds a vertical run of buildings out of chunks supplied by PCG_ChunkData. Start creates one
 * shared ground, roof and parachute-area set, lays out the first building and snapshots positions
 * for RestartGame. Each building draws a difficulty mix and turns its percentages into
 * per-difficulty chunk quotas. GenerateNextChunk stacks chunks 18.85 units apart until the game
 * manager's floorCount passes the running floor total, then places the roof and parachute
 * controller. GenerateNextBuildingAndDeactivatePrevious moves 30 units right and picks the next
 * building, drawing among the last three once the list is used up; each new ground sits 190 below
 * the previous roof.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A serializable difficulty mix: a name, a percentage array and an array of difficulty codes, 0 to
/// 5 as the tooltip lists them.
/// </summary>
[System.Serializable]
public class ChunksSuffling
{
    public string name;
    public int[] chunksTypePercentage;
    [Tooltip("0 - Very Easy, 1 - Easy, 2 - Normal, 3 - Medium, 4 - Hard, 5 - Very Hard")]
    public int[] chunksType;
}

[System.Serializable]
public class GameObjectsToInstantiate
{
    public meRoofFloor roofPrefab;
    public meGroundFloor groundPrefab;
    public meParachuteAreaGround parachuteAreaGround;
    public meParachuteAreaController parachuteAreaController;
}

/// <summary>
/// Snapshot written once by StoreValues and read back by SetValuesOnGameRestart; the Vector2 fields
/// drop the z of the positions they store.
/// </summary>
[System.Serializable]
public class StoreInitialPosAndValues
{
    public Vector2 playerPos;
    public Quaternion playerRotation;
    public Vector3 cameraPos;
    public Vector2 groundPos;
    public Vector2 roofsPos;
    public Vector2 parachuteAreaControllerPos;
    public Vector2 parachuteAreaGroundPos;
    public float nextbuildingXpos;
    public float nextChunkYpos;
    public float nextChunkYposTemp;
    public int floorCount;
    public MovementState cameraInitialMovementState;
}

public class mePCG_ChunkController : MonoBehaviour
{
    //Assinged from Editor
    [SerializeField]
    private mePCG_ChunkData PCG_ChunkData;

    [SerializeField]
    private meObjectsPoolingManager objectsPoolingManager;

    [SerializeField]
    private GameObjectsToInstantiate gameobjectsToInstatiate;

    /// <summary>
    /// Single instances made in InstantiateRoofGroundEtc and moved to each new building rather than
    /// created again.
    /// </summary>
    private meGroundFloor groundFloor;
    private meRoofFloor roofFloor;

    public meParachuteAreaController parachuteAreaController;
    public meParachuteAreaGround parachuteAreaGround;

    /// <summary>
    /// Indexed by buildingNoCountTrack; it needs at least three entries, because saturation draws
    /// from the last three and excludes the previous one.
    /// </summary>
    [Tooltip("Number of buildings")]
    [Space(10)]
    public Buildings[] buildings;

    public StoreInitialPosAndValues storeInitialPosAndValues;
    [Header("------------ Other Use --------------")]
    public int buildingNoCountTrack;
    /// <summary>
    /// X of the current building; it grows by 30 per building and is restored from the snapshot on
    /// restart.
    /// </summary>
    public float nextBuildingXpos;

    /// <summary>
    /// Advances only in the non-saturated branch and raises the game manager's totalBuildingReach
    /// whenever it gets past it.
    /// </summary>
    public int buildingNumForEnteringTimeText;

    private int unwantedBuildingCountTrackAfterSaturation;
    private int currentBuildingChunkSuffleTrack;
    private int currentBuildingChunkShuffleTrack;
    private int lowestBoredomValueTrack;
    /// <summary>
    /// Running total of noOfFloors over every building laid out since start or restart;
    /// GenerateNextChunk compares floorCount with it to choose between a chunk and the roof.
    /// </summary>
    public int counterForRoofFloor;

    /// <summary>
    /// Per-difficulty chunk quotas and the matching difficulty codes for the current building,
    /// rebuilt by SetBuildingDetailsForNextChunkGeneration.
    /// </summary>
    [Header("...........   Current Building Chunks Details   ...........")]
    public int[] currentShufflePercentagesNoOfChunks;
    public int[] currentShuffleChunksTypes;

    /// <summary>
    /// Position in the current mix; currentChunkNumFromChunksArray counts the chunks still left at
    /// that position.
    /// </summary>
    [Space(20)]
    public int baseIndex;
    public int currentChunkNumFromChunksArray;

    /// <summary>
    /// Chunks placed for the current building; SetIndexes sets it back to zero.
    /// </summary>
    [Space(20)]
    [SerializeField]
    private int chunkNumTrack;
    /// <summary>
    /// Y for the next chunk, or for the roof once the floors are done; each chunk adds 18.85.
    /// </summary>
    [SerializeField]
    private float nextChunkYpos = 5.8f;
    /// <summary>
    /// Ground Y for the next building, set 190 below the roof; that building's chunks start 5.8
    /// above it.
    /// </summary>
    public float nextChunkYposTemp;
    /// <summary>
    /// Once true, buildings are drawn at random from the last three instead of advancing; only
    /// SetHardCodedValuesOnGameRestart clears it.
    /// </summary>
    [SerializeField]
    private bool satrurateBuildingGeneration;

    /// <summary>
    /// Recently placed chunks, oldest first; GenerateNextChunk keeps at most three and resets the
    /// oldest when it drops it.
    /// </summary>
    [Space(20)]
    [SerializeField]
    private List<meChunk> fourChunks;

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
        buildingNoCountTrack = 0;
        buildingNumForEnteringTimeText = 0;
        // The shared floors must exist before the first building uses them. StoreValues runs in
        // the same frame, so it records the layout before the startup coroutine places any chunk
        // and before the delayed parachute ground moves.
        InstantiateRoofGroundEtc();
        NewBuildingGenerationOnStart();
        StoreValues();
    }

    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
        }
    }

    private void InstantiateRoofGroundEtc()
    {
        // Each prefab is instantiated once and grouped under a new parent inside
        // PCG_ChunkData.fourChunksParent, so the local positions below are relative to that
        // parent.
        roofFloor = Instantiate(gameobjectsToInstatiate.roofPrefab);
        groundFloor = Instantiate(gameobjectsToInstatiate.groundPrefab);
        parachuteAreaGround = Instantiate(gameobjectsToInstatiate.parachuteAreaGround);
        parachuteAreaController = Instantiate(gameobjectsToInstatiate.parachuteAreaController);

        GameObject parent = new GameObject("GroundRoofParachuteArea");
        parent.transform.parent = PCG_ChunkData.fourChunksParent;
        roofFloor.transform.parent = parent.transform;
        groundFloor.transform.parent = parent.transform;
        parachuteAreaGround.transform.parent = parent.transform;
        parachuteAreaController.transform.parent = parent.transform;

        // The roof starts at x = -1000, the same x it is sent back to whenever it is cleared
        // between buildings.
        roofFloor.transform.localPosition = new Vector3(-1000, 200, 0);
        groundFloor.transform.localPosition = new Vector3(0, 0, 0);
        parachuteAreaGround.transform.localPosition = new Vector3(10, 0, 0);
        parachuteAreaController.transform.localPosition = new Vector3(5, 200, 0);

        objectsPoolingManager.groundFloor = groundFloor;
        objectsPoolingManager.background = parachuteAreaGround.GetComponentInChildren<meBackground>();
        objectsPoolingManager.parachuteCoinManager = parachuteAreaController.GetComponentInChildren<cs_ParachuteCoinManager>();
        objectsPoolingManager.parachuteAreaController = parachuteAreaController;
        objectsPoolingManager.background = groundFloor.GetComponentInChildren<meBackground>();
    }

    /// <summary>
    /// Sets the field as given, with no range check against buildings.
    /// </summary>
    public int BuildingNoCountTrack
    {
        get { return buildingNoCountTrack; }
        set
        {
            buildingNoCountTrack = value;
        }
    }

    /// <summary>
    /// Moves on to the next building: it hides the ground, clears the roof, shifts right, chooses
    /// the next building index and lays that building out.
    /// </summary>
    public void GenerateNextBuildingAndDeactivatePrevious()
    {
        // Stores the previous building index as the value to avoid in
        // ChooseRandomSaturatedBuilding.
        unwantedBuildingCountTrackAfterSaturation = buildingNoCountTrack;

        groundFloor.gameObject.SetActive(false);
        roofFloor.transform.position = new Vector2(-1000, roofFloor.transform.position.y);
        // Each building sits 30 units to the right of the one before it.
        nextBuildingXpos += 30f;

        // The saturated branch runs first, so the call that sets the flag below does not also draw
        // at random. From then on the second branch is skipped, because the flag stays true.
        if (satrurateBuildingGeneration)
        {
            ChooseRandomSaturatedBuilding();
        }
        if (!satrurateBuildingGeneration)
        {
            buildingNoCountTrack++;
            buildingNumForEnteringTimeText++;

            if (meGameManager.instance.totalBuildingReach < buildingNumForEnteringTimeText)
            {
                meGameManager.instance.totalBuildingReach = buildingNumForEnteringTimeText;
            }

            // Example with five buildings: reaching index 4 sets the flag. The next call then
            // draws 2 or 3, because 4 was the building just left.
            if (buildingNoCountTrack > buildings.Length - 2)
            {
                satrurateBuildingGeneration = true;
            }
        }
        NewBuildingGenerationOnStart();
    }

    private void NewBuildingGenerationOnStart()
    {
        // Example: a previous roof at 62.35 leaves nextChunkYposTemp at -127.65, so the ground
        // goes there and the first chunk goes at -121.85.
        nextChunkYpos = nextChunkYposTemp + 5.8f;
        StartUpGroundFloorAndChunksCreation();
        // The mix and SetIndexes must be ready before the coroutine's first GenerateNextChunk,
        // which reads baseIndex and the quotas.
        SetBuildingDetailsForNextChunkGeneration(buildingNoCountTrack);
        SetIndexes();

        // Invoke and StartCoroutine find these methods by their name strings, so renaming either
        // method means changing these strings too.
        Invoke("SetParachuteAreaGroundPos", 6);
        StartCoroutine("GenerateStartupChunks");

        // This runs after the coroutine starts, but the coroutine's first chunk waits for the end
        // of the frame, so it already sees the raised floor total.
        counterForRoofFloor += buildings[buildingNoCountTrack].noOfFloors;
    }

    /// <summary>
    /// Draws one of the last three building indexes and recurses until the result differs from the
    /// building just left.
    /// </summary>
    private void ChooseRandomSaturatedBuilding()
    {
        buildingNoCountTrack = Random.Range(buildings.Length - 3, buildings.Length);
        if (unwantedBuildingCountTrackAfterSaturation == buildingNoCountTrack)
        {
            ChooseRandomSaturatedBuilding();
        }
        else
        {
            return;
        }
    }

    private void StartUpGroundFloorAndChunksCreation()
    {
        // The ground goes at the building's x and at the Y held in nextChunkYposTemp.
        groundFloor.transform.position = new Vector2(nextBuildingXpos, nextChunkYposTemp);
        groundFloor.gameObject.SetActive(true);
    }

    private void SetParachuteAreaGroundPos()
    {
        // Runs six seconds after the building is laid out. The parachute ground goes 10 units
        // right of the building at ground Y, and its trigger child is re-enabled; the true
        // argument lets GetComponentInChildren find that child even while it is inactive.
        parachuteAreaGround.transform.position = new Vector2(nextBuildingXpos + 10, nextChunkYposTemp);
        parachuteAreaGround.gameObject.SetActive(true);
        parachuteAreaGround.GetComponentInChildren<meGameplayTrigger3>(true).gameObject.SetActive(true);
    }

    /// <summary>
    /// Places one chunk per call while floorCount is at most counterForRoofFloor, and the roof when
    /// floorCount equals counterForRoofFloor + 1; above that a call does nothing. With a total of
    /// 10, floors 0 to 10 get chunks and floor 11 gets the roof.
    /// </summary>
    public void GenerateNextChunk(int _buildingNo)
    {
        if (meGameManager.instance.floorCount < counterForRoofFloor + 1)
        {
            // The difficulty code at baseIndex decides which chunk PCG_ChunkData supplies.
            meChunk chunkToSet = PCG_ChunkData.SetChunkOnTheBasisOfNextChunkData_byPCGChunkController(currentShuffleChunksTypes[baseIndex]);
            chunkToSet.transform.position = new Vector2(nextBuildingXpos, nextChunkYpos);
            chunkToSet.SetChunkAccordingly();

            chunkNumTrack++;
            // The check runs before the add, so a list holding three first resets and drops its
            // oldest, and at most three stay listed.
            if (fourChunks.Count > 2)
            {
                fourChunks[0].ResetBackWhenChunkHasBeenUsed();
                fourChunks.RemoveAt(0);
            }

            currentChunkNumFromChunksArray--;
            // On a ground at 0, chunks land at 5.8, 24.65 and 43.5.
            nextChunkYpos += 18.85f;

            fourChunks.Add(chunkToSet);

            // When the current difficulty's quota runs out, moves to the next entry in the mix and
            // takes its quota; the last entry keeps any chunks its quotas left over.
            if (currentChunkNumFromChunksArray <= 0 && chunkNumTrack < buildings[_buildingNo].noOfChunks && baseIndex < currentShufflePercentagesNoOfChunks.Length - 1)
            {
                baseIndex++;
                currentChunkNumFromChunksArray = currentShufflePercentagesNoOfChunks[baseIndex];
            }
        }
        else if (meGameManager.instance.floorCount == counterForRoofFloor + 1)
        {
            // The roof takes the Y the next chunk would have had, and the parachute controller
            // goes 12.5 units to its right.
            roofFloor.transform.position = new Vector3(nextBuildingXpos, nextChunkYpos);
            roofFloor.SetRoofsBreakablesAndHostages();
            parachuteAreaController.transform.position = new Vector3(nextBuildingXpos + 12.5f, nextChunkYpos);
            parachuteAreaController.gameObject.SetActive(true);

            // Example: a roof at 62.35 gives the next ground a Y of -127.65.
            nextChunkYposTemp = nextChunkYpos - 190f;
        }
    }

    private void SetBuildingDetailsForNextChunkGeneration(int _buildingNo)
    {
        // The int overload of Random.Range excludes its upper bound, so every mix index can be
        // drawn.
        currentBuildingChunkShuffleTrack = Random.Range(0, buildings[_buildingNo].noOfChunkShuffle.Length);

        currentShufflePercentagesNoOfChunks = new int[buildings[_buildingNo].noOfChunkShuffle[currentBuildingChunkShuffleTrack].chunksTypePercentage.Length];
        for (int i = 0; i < buildings[_buildingNo].noOfChunkShuffle[currentBuildingChunkShuffleTrack].chunksTypePercentage.Length; i++)
        {
            // Integer division rounds each quota down. With 12 chunks and percentages 30, 50 and
            // 20, the quotas are 3, 6 and 2, which leaves one chunk for the last entry.
            currentShufflePercentagesNoOfChunks[i] = buildings[_buildingNo].noOfChunkShuffle[currentBuildingChunkShuffleTrack].chunksTypePercentage[i] * buildings[_buildingNo].noOfChunks / 100;
        }

        // Codes are matched to quotas by index, so chunksType needs at least as many entries as
        // chunksTypePercentage.
        currentShuffleChunksTypes = new int[buildings[_buildingNo].noOfChunkShuffle[currentBuildingChunkShuffleTrack].chunksType.Length];
        for (int i = 0; i < buildings[_buildingNo].noOfChunkShuffle[currentBuildingChunkShuffleTrack].chunksType.Length; i++)
        {
            currentShuffleChunksTypes[i] = buildings[_buildingNo].noOfChunkShuffle[currentBuildingChunkShuffleTrack].chunksType[i];
        }
    }

    private void SetIndexes()
    {
        baseIndex = 0;
        chunkNumTrack = 0;
        // A zero percentage here gives a quota of 0, which GenerateNextChunk moves past after one
        // chunk.
        currentChunkNumFromChunksArray = currentShufflePercentagesNoOfChunks[baseIndex];
    }

    /// <summary>
    /// Clears the placed chunks through PCG_ChunkData and sends the roof back to x = -1000.
    /// </summary>
    public void DeactivateObjectsAfterParachuteCollect()
    {
        PCG_ChunkData.TakeAwayChunksAfterParachuteCollect();
        roofFloor.transform.position = new Vector2(-1000, roofFloor.transform.position.y);
    }

    /// <summary>
    /// Places the building's first three chunks: one at the end of the first frame, then one after
    /// each half-second wait. Each call reads buildingNoCountTrack at the time it runs.
    /// </summary>
    private IEnumerator GenerateStartupChunks()
    {
        yield return new WaitForEndOfFrame();
        GenerateNextChunk(buildingNoCountTrack);
        yield return new WaitForSeconds(0.5f);
        GenerateNextChunk(buildingNoCountTrack);
        yield return new WaitForSeconds(0.5f);
        GenerateNextChunk(buildingNoCountTrack);
        yield return null;
        StopCoroutine("GenerateStartupChunks");
    }

    /// <summary>
    /// Restores the snapshot first and then resets counters and components; the first building is
    /// laid out again 0.2 seconds later through Invoke.
    /// </summary>
    public void RestartGame()
    {
        SetValuesOnGameRestart();
        OtherThingsOnGameRestart();
    }

    private void StoreValues()
    {
        storeInitialPosAndValues.playerPos = meObjectsPoolingManager.instance.player.transform.position;
        storeInitialPosAndValues.playerRotation = meObjectsPoolingManager.instance.player.transform.rotation;
        storeInitialPosAndValues.cameraPos = meObjectsPoolingManager.instance.mainCamera.transform.position;
        storeInitialPosAndValues.groundPos = groundFloor.transform.position;
        storeInitialPosAndValues.roofsPos = roofFloor.transform.position;
        storeInitialPosAndValues.parachuteAreaControllerPos = parachuteAreaController.transform.position;
        storeInitialPosAndValues.parachuteAreaGroundPos = parachuteAreaGround.transform.position;
        storeInitialPosAndValues.nextbuildingXpos = nextBuildingXpos;
        storeInitialPosAndValues.nextChunkYpos = nextChunkYpos;
        storeInitialPosAndValues.nextChunkYposTemp = nextChunkYposTemp;
        storeInitialPosAndValues.floorCount = meGameManager.instance.floorCount;
        storeInitialPosAndValues.cameraInitialMovementState = meObjectsPoolingManager.instance.mainCamera.GetComponent<meCameraController>()._currentMovementState;
    }

    private void SetValuesOnGameRestart()
    {
        meObjectsPoolingManager.instance.player.transform.position = storeInitialPosAndValues.playerPos;
        meObjectsPoolingManager.instance.player.transform.rotation = storeInitialPosAndValues.playerRotation;
        meObjectsPoolingManager.instance.mainCamera.transform.position = storeInitialPosAndValues.cameraPos;
        groundFloor.transform.position = storeInitialPosAndValues.groundPos;
        roofFloor.transform.position = storeInitialPosAndValues.roofsPos;
        parachuteAreaController.transform.position = storeInitialPosAndValues.parachuteAreaControllerPos;
        parachuteAreaGround.transform.position = storeInitialPosAndValues.parachuteAreaGroundPos;
        nextBuildingXpos = storeInitialPosAndValues.nextbuildingXpos;
        // nextChunkYpos is restored here, but the delayed NewBuildingGenerationOnStart recomputes
        // it from nextChunkYposTemp anyway.
        nextChunkYpos = storeInitialPosAndValues.nextChunkYpos;
        nextChunkYposTemp = storeInitialPosAndValues.nextChunkYposTemp;
        meGameManager.instance.floorCount = storeInitialPosAndValues.floorCount;
        meObjectsPoolingManager.instance.mainCamera.GetComponent<meCameraController>()._currentMovementState = storeInitialPosAndValues.cameraInitialMovementState;
    }

    private void OtherThingsOnGameRestart()
    {
        PCG_ChunkData.SetToChunksFromListBV();
        DeactivateObjectsAfterParachuteCollect();
        // The counters must be zero before the delayed rebuild, which adds the first building's
        // floors to counterForRoofFloor again.
        SetHardCodedValuesOnGameRestart();
        meGameManager.instance.TogglePlayerJumpControl(false);
        meObjectsPoolingManager.instance.player.SetCurrentHelmet();
        meObjectsPoolingManager.instance.missileController.DeactivateMissile();
        meObjectsPoolingManager.instance.background.SetParallexLayersInitialPos();
        groundFloor.EnablePlayerEnterance();
        meObjectsPoolingManager.instance.player.SetPlayerOnGameRestart();
        Invoke("NewBuildingGenerationOnStart", 0.2f);
        meObjectsPoolingManager.instance.parachuteCoinManager.ResetAllCoinPatterns();
    }

    private void SetHardCodedValuesOnGameRestart()
    {
        counterForRoofFloor = 0;
        buildingNoCountTrack = 0;
        buildingNumForEnteringTimeText = 0;
        // With the flag cleared, GenerateNextBuildingAndDeactivatePrevious steps through the list
        // in order again.
        satrurateBuildingGeneration = false;
    }
}
