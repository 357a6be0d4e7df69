/*
 * Lays out buildings from chunk pools held in this component. Each building draws a difficulty mix
 * and turns its percentages into chunk quotas. GenerateNextChunk stacks chunks 18.85 units apart
 * from y 5.8 until floorCount passes the running floor total, then shows the roof. Chunks come
 * from each difficulty's standard or exotic array, favouring inactive ones used less than the last
 * pick, and three Text labels show the newest picks. Moving on hides the previous chunks, ground
 * and roof, shifts 20 units right, and once the list is used up draws among the last three
 * buildings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ChunkSuffling
{
    public string name;
    public int[] chunksTypePercentage;
    [Tooltip("0 - Very Easy, 1 - Easy, 2 - Normal, 3 - Medium, 4 - Hard, 5 - Very Hard")]
    public int[] chunksType;
}

/// <summary>
/// One difficulty's chunk pools; GenerateNextChunk draws only from standardChunks and exoticChunks.
/// </summary>
[System.Serializable]
public class ChunksTypes
{
    [Tooltip("Standard, Exotic, Highscore, PowerUp, Item Unlock  - Chunks")]
    public meChunk[] standardChunks;
    public meChunk[] exoticChunks;
    public meChunk[] highScoreChunks;
    public meChunk[] powerUpChunks;
}

public class mePCG_Controller : MonoBehaviour
{
    [SerializeField]
    private meGroundFloor groundFloor;

    [SerializeField]
    private meRoofFloor roofFloor;

    [SerializeField]
    private Transform parachuteAreaGround;

    [Tooltip("Number of buildings")]
    [Space(10)]
    [SerializeField]
    private Building[] buildings;

    [Space(6)]
    [Header("...........   All the chunks   ...........")]
    //Chunks Types
    [Space(2)]
    [Tooltip("VE, E, N, M, H, VH")]
    [SerializeField]
    private ChunksTypes[] chunkTypes;

    [SerializeField]
    private Text upperChunk;

    [SerializeField]
    private Text middleChunk;

    [SerializeField]
    private Text lowerChunk;

    /// <summary>
    /// The most recently placed chunks, all hidden together when the next building starts.
    /// </summary>
    private List<meChunk> lastThreeChunks = new List<meChunk>();

    public int buildingNoCountTrack;
    public float nextBuildingXpos;

    private int unwantedBuildingCountTrackAfterSaturation;
    private int currentBuildingChunkSuffleTrack;
    /// <summary>
    /// Set to the boredom value of each pick and used as the threshold for the next scan.
    /// </summary>
    private int lowestBoredomValueTrack;
    /// <summary>
    /// Running total of noOfFloors over the buildings laid out; floorCount is compared with it to
    /// choose between a chunk and the roof.
    /// </summary>
    [SerializeField]
    private int counterForRoofFloor;

    [Header("...........   Current Building Chunks Details   ...........")]
    public int[] currentSufflePercentagesNoOfChunks;
    public int[] currentSuffleChunksTypes;

    public int baseIndex;
    public int currentChunkNumFromChunksArray;
    [SerializeField]
    private int chunkNumTrack;
    [SerializeField]
    private float nextChunkYpos = 5.8f;
    [SerializeField]
    private bool satrurateBuildingGeneration;

    // Use this for initialization
    private void Start()
    {
        buildingNoCountTrack = 0;
        NewBuildingGenerationOnStart();
    }

    public void GenerateNextBuildingAndDeactivatePrevious()
    {
        unwantedBuildingCountTrackAfterSaturation = buildingNoCountTrack;

        // LowestBoredomValueChunk only returns inactive chunks, so hiding these lets them be
        // placed again.
        foreach (meChunk chunk in lastThreeChunks)
        {
            chunk.gameObject.SetActive(false);
        }

        groundFloor.gameObject.SetActive(false);
        roofFloor.gameObject.SetActive(false);
        // Each building sits 20 units to the right of the one before it.
        nextBuildingXpos += 20;

        // The saturated branch runs before the advance, so the call that sets the flag does not
        // also draw at random.
        if (satrurateBuildingGeneration)
        {
            ChooseRandomSaturatedBuilding();
        }
        if (!satrurateBuildingGeneration)
        {
            buildingNoCountTrack++;

            if (buildingNoCountTrack > buildings.Length - 2)
            {
                satrurateBuildingGeneration = true;
            }
        }
        NewBuildingGenerationOnStart();
    }

    private void NewBuildingGenerationOnStart()
    {
        // Every building's chunks restart at y 5.8 over a ground at y 0, so buildings sit side by
        // side rather than stacked.
        nextChunkYpos = 5.8f;
        StartUpGroundFloorAndChunksCreation();
        SetBuildingDetailsForNextChunkGeneration(buildingNoCountTrack);
        SetIndexes();

        // The parachute ground is placed two seconds later; Invoke finds the method by its name
        // string.
        Invoke("SetParachuteAreaGroundPos", 2f);
        StartCoroutine("GenerateStartupChunks");

        // The coroutine's first chunk waits for the end of the frame, so it already sees this
        // raised total.
        counterForRoofFloor += buildings[buildingNoCountTrack].noOfFloors;
    }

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
        groundFloor.transform.position = new Vector2(nextBuildingXpos, 0);
        groundFloor.gameObject.SetActive(true);
    }

    private void SetParachuteAreaGroundPos()
    {
        // Puts the parachute ground 10 units right of the building at y 0 and re-enables its
        // trigger child, which the true argument finds even while inactive.
        parachuteAreaGround.transform.position = new Vector2(nextBuildingXpos + 10, 0);
        parachuteAreaGround.gameObject.SetActive(true);
        parachuteAreaGround.GetComponentInChildren<meGameplayTrigger3>(true).gameObject.SetActive(true);
    }

    private void SetBuildingDetailsForNextChunkGeneration(int _buildingNo)
    {
        currentBuildingChunkSuffleTrack = Random.Range(0, buildings[_buildingNo].noOfChunkSuffle.Length);

        currentSufflePercentagesNoOfChunks = new int[buildings[_buildingNo].noOfChunkSuffle[currentBuildingChunkSuffleTrack].chunksTypePercentage.Length];
        for (int i = 0; i < buildings[_buildingNo].noOfChunkSuffle[currentBuildingChunkSuffleTrack].chunksTypePercentage.Length; i++)
        {
            // Quotas round down. With 10 chunks and percentages 15, 35 and 50, the quotas are 1, 3
            // and 5, and the last entry takes the one left over.
            currentSufflePercentagesNoOfChunks[i] = buildings[_buildingNo].noOfChunkSuffle[currentBuildingChunkSuffleTrack].chunksTypePercentage[i] * buildings[_buildingNo].noOfChunks / 100;
        }

        // Codes are matched to quotas by index, so there must be at least as many codes as
        // percentages.
        currentSuffleChunksTypes = new int[buildings[_buildingNo].noOfChunkSuffle[currentBuildingChunkSuffleTrack].chunksType.Length];
        for (int i = 0; i < buildings[_buildingNo].noOfChunkSuffle[currentBuildingChunkSuffleTrack].chunksType.Length; i++)
        {
            currentSuffleChunksTypes[i] = buildings[_buildingNo].noOfChunkSuffle[currentBuildingChunkSuffleTrack].chunksType[i];
        }
    }

    private void SetIndexes()
    {
        baseIndex = 0;
        chunkNumTrack = 0;
        // A zero percentage gives a quota of 0, which GenerateNextChunk moves past after a single
        // chunk.
        currentChunkNumFromChunksArray = currentSufflePercentagesNoOfChunks[baseIndex];
    }

    /// <summary>
    /// Places a chunk while floorCount is at most counterForRoofFloor and shows the roof when
    /// floorCount equals counterForRoofFloor + 1; at higher floors a call does nothing.
    /// </summary>
    public void GenerateNextChunk(int _buildingNo)
    {
        if (meGameManager.instance.floorCount < counterForRoofFloor + 1)
        {
            meChunk chunkToSet = null;

            // Below floor 2 only standard chunks are drawn. After that, Random.Range(0, 10) gives
            // 0 to 9, so 0 to 7 (eight in ten) pick standard and 8 or 9 pick exotic.
            if (meGameManager.instance.floorCount < 2)
            {
                chunkToSet = LowestBoredomValueChunk(chunkTypes[currentSuffleChunksTypes[baseIndex]].standardChunks);
            }
            else
            {
                //All Chunks Except HighScore And Coin Chunk
                int eightOrTwoProbablity = Random.Range(0, 10);

                if (eightOrTwoProbablity < 8)
                {
                    chunkToSet = LowestBoredomValueChunk(chunkTypes[currentSuffleChunksTypes[baseIndex]].standardChunks);
                }
                else
                {
                    chunkToSet = LowestBoredomValueChunk(chunkTypes[currentSuffleChunksTypes[baseIndex]].exoticChunks);
                }
            }

            // Raising the boredom value makes this chunk less likely to be picked by the
            // lowest-value scan, which next looks for a chunk used less than this one.
            chunkToSet.chunkBoredomValue++;
            // Example: a pick raised from 2 to 3 sets the threshold to 3, so the next scan returns
            // the first inactive chunk whose value is 2 or less.
            lowestBoredomValueTrack = chunkToSet.chunkBoredomValue;
            chunkToSet.transform.position = new Vector2(nextBuildingXpos, nextChunkYpos);
            chunkToSet.gameObject.SetActive(true);

            chunkNumTrack++;
            // The list holds four, since the check runs before the add; the labels read its last three.
            if (lastThreeChunks.Count > 3)
            {
                lastThreeChunks.RemoveAt(0);
            }
            lastThreeChunks.Add(chunkToSet);

            // The top label shows the newest chunk and the two below show the ones before it,
            // numbered by chunkNumTrack; a label keeps its old text until the list is long enough.
            upperChunk.text = chunkNumTrack + " : " + chunkToSet.gameObject.name;
            if (lastThreeChunks.Count > 1)
            {
                middleChunk.text = (chunkNumTrack - 1) + " : " + lastThreeChunks[lastThreeChunks.Count - 2].gameObject.name;
            }
            if (lastThreeChunks.Count > 2)
            {
                lowerChunk.text = (chunkNumTrack - 2) + " : " + lastThreeChunks[lastThreeChunks.Count - 3].gameObject.name;
            }

            currentChunkNumFromChunksArray--;
            nextChunkYpos += 18.85f;

            // Moves baseIndex first and then loads the quota of the new difficulty entry; the last
            // entry keeps any chunks its quotas left over.
            if (currentChunkNumFromChunksArray <= 0 && chunkNumTrack < buildings[_buildingNo].noOfChunks && baseIndex < currentSufflePercentagesNoOfChunks.Length - 1)
            {
                baseIndex++;
                currentChunkNumFromChunksArray = currentSufflePercentagesNoOfChunks[baseIndex];
            }
        }
        else if (meGameManager.instance.floorCount == counterForRoofFloor + 1)
        {
            // The roof takes the Y the next chunk would have had.
            roofFloor.transform.position = new Vector3(nextBuildingXpos, nextChunkYpos);
            roofFloor.transform.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the first inactive chunk whose boredom value is below that of the last pick;
    /// otherwise keeps drawing random indexes until one is inactive, which never ends if every
    /// chunk in the array is active.
    /// </summary>
    private meChunk LowestBoredomValueChunk(meChunk[] _chunks)
    {
        // Scans in array order, so among chunks that qualify the earliest one wins.
        for (int i = 0; i < _chunks.Length; i++)
        {
            int boredomValueThisChunk = _chunks[i].chunkBoredomValue;
            if (boredomValueThisChunk < lowestBoredomValueTrack && !_chunks[i].gameObject.activeInHierarchy)
            {
                lowestBoredomValueTrack = boredomValueThisChunk;
                return _chunks[i];
            }
        }

        int chunkRandomizer = Random.Range(0, _chunks.Length);
        while (_chunks[chunkRandomizer].gameObject.activeInHierarchy)
        {
            chunkRandomizer = Random.Range(0, _chunks.Length);
        }
        return _chunks[chunkRandomizer];
    }

    /// <summary>
    /// Places the first three chunks, one at the end of the first frame and then one after each
    /// half-second wait.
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
}
