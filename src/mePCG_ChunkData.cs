using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class mePCG_ChunkData : MonoBehaviour {

    [Header("---------- Chunks Data -------- ")]

    #region ChunkToughnessData
    // The Below Class is all about ManageMent Of Chunk serializedData ...!

    //  ToughnessType has a range of chunk categories...!

    /// <summary>
    /// Chunk Type List -> Chunk Categories -> ChunkCategories(Ex n more...) -> chunks...!
    /// </summary>
    public ChunkToughnessType chunkToughnessTypes;

    #endregion
    #region BoredomValues

    [Header("---------- Boredom Values --------")]

    public ChunkToughnessTypeBV chunkToughnessTypesBV;

    #endregion

    [SerializeField]
    private mePCG_ChunkController pcgChunkController;

    // are to hold the four chunkd that are..! - As there are always four chunks at the time...!
    public Transform fourChunksParent;
    [SerializeField]
    private meChunk chunkPrefab;
    public meChunk[] fourChunks;

    [SerializeField]
    private meChunkContentPool chunkContentPool;


    [SerializeField]
    private ItemsNames itemsNames;

    public Transform[] coinPatternPrefabs;
    public List<CoinPatternsGroup> coinPatternGroup;



    [Tooltip("Local Y Position of each of the interacluggageTrolly contents of the floors")]
    public ChunkContentsLocalYposition chunkContentsLocalYpos;

    [Space(20)]
    public int chunkActivatingTrack;

    public int fourChunksTrack;
    private int lowestBoredomValueTrack;

    /// <summary>
    /// Carries Track on every pattern...!
    /// </summary>
    public CoinPatternTrack coinPatternTrack; 

    public int[] coinPatternTrackInt; // array to track the indexies of chunk to track and get...!


    public List<int> boredomValueList;
    public List<Chunk> choosenChunksList;
    public List<int> choosenChunksIndexList;


    // Text Fields To Surveilance The Chunk Counter...!
    [Space(20)]
    public Text[] chunkDetailTexts;
    public string chunkDetailString;
    private string toughnessTypeString;
    private string categorieString;
    private string chunkNumString;

    private int chunkDetailTrack;
    public List<string> chunkDetailStrings = new List<string>();


    #region Integral Functions


    private void Awake()
    {

        // The pools must exist before any chunk is filled.
        PoolCoinPatterns();

        chunkContentPool = FindObjectOfType(typeof(meChunkContentPool)) as meChunkContentPool;
    }


    private void Start()
    {
        InstantiateFourChunks();
        // This copies the starting boredom values into the lists once, after the data is loaded.
        // SetToChunksFromListBV can later restore them from these lists.
        SetToListFromChunksBV ();
    }

    /// <summary>
    /// Four chunk objects are reused in rotation. They are parked at x = -1000 until they are
    /// filled.
    /// </summary>
    private void InstantiateFourChunks()
    {
        // initiate chunks 
        fourChunks = new meChunk[ 4 ];
		for (int i = 0; i < fourChunks.Length; i++)
		{
			meChunk chunk = Instantiate (chunkPrefab);
			chunk.transform.parent = fourChunksParent;
			chunk.transform.localPosition = new Vector3 (-1000, 0, 0);
			chunk.name = "Chunk " + (i + 1);
			fourChunks [i] = chunk;
		}

    }

    private void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
        }
        
    }
    #endregion

    /// <summary>
    /// Builds five inactive copies of each coin pattern prefab, grouped under "Pattern N". Each
    /// copy records its 1-based group number so it can be returned to the right group later.
    /// </summary>
    private void PoolCoinPatterns()
    {
        GameObject carrier = new GameObject("Coin Patterns");


        // One ring index per pattern, all starting at 0.
        coinPatternTrackInt = new int[coinPatternPrefabs.Length];
        for (int i = 0; i < coinPatternPrefabs.Length; i++)
        {
            GameObject patternParent = new GameObject("Pattern " + (i + 1));
            CoinPatternsGroup coinPatternsGroup = new CoinPatternsGroup();
            coinPatternsGroup.coinPatternParents = patternParent.transform;
            int total_coinPatterns = 5;
            coinPatternsGroup.coinPatternsGroup = new Transform[total_coinPatterns];
            for (int j = 0; j < total_coinPatterns; j++)
            {
                GameObject patternCopy = Instantiate(coinPatternPrefabs[i].gameObject);
                patternCopy.GetComponent<meCoinsPattern>().CoinGroupNum = i + 1;
                patternCopy.name = coinPatternPrefabs[i].name;
                patternCopy.transform.parent = patternParent.transform;
                coinPatternsGroup.coinPatternsGroup[j] = patternCopy.transform;
                patternCopy.SetActive(false);
            }
            coinPatternGroup.Add(coinPatternsGroup);
            patternParent.transform.parent = carrier.transform;
        }
    }

    public void SetDataToChunk(int _chunkToughnessType, int _toughnessType, int _chunkCategory)
    {
        
    }

    /// <summary>
    /// This Function uses the toughness type read from the PCG Chunk Controller and carries on with 
    /// registerign these informations within the PCG_ChunkData Script and picks up
    /// a chunk from the ChunkToughnessType based on all given data...!
    /// 
    /// This one uses Boredom Values...!
    /// </summary>

    public meChunk SetChunkOnTheBasisOfNextChunkData_byPCGChunkController(int _toughnessType)
    {
        Chunk chunk = null;

        // This must run first, because it sets the toughness prefix used in the debug label built
        // during selection.
        DebugChunkDetails(_toughnessType);

        // Toughness runs from 0 (very easy) to 5 (very hard). Any other value leaves chunk null,
        // and SetDataToChunk then fails on it.
        switch (_toughnessType)
        {
            case 0:
                chunk = LowestBoredomValueChunk(RandChunkArrayAmongStandExotAndPowerUps(chunkToughnessTypes.veryEasy.VE_ChunkCategories));
                break;
            case 1:
                chunk = LowestBoredomValueChunk(RandChunkArrayAmongStandExotAndPowerUps(chunkToughnessTypes.easy.E_ChunkCategories));
                break;
            case 2:
                chunk = LowestBoredomValueChunk(RandChunkArrayAmongStandExotAndPowerUps(chunkToughnessTypes.normal.N_ChunkCategories));
                break;
            case 3:
                chunk = LowestBoredomValueChunk(RandChunkArrayAmongStandExotAndPowerUps(chunkToughnessTypes.medium.M_ChunkCategories));
                break;
            case 4:
                chunk = LowestBoredomValueChunk(RandChunkArrayAmongStandExotAndPowerUps(chunkToughnessTypes.hard.H_ChunkCategories));
                break;
            case 5:
                chunk = LowestBoredomValueChunk(RandChunkArrayAmongStandExotAndPowerUps(chunkToughnessTypes.veryHard.VH_ChunkCategories));
                break;
            default:
                Debug.Log("Something Unexpected Has Been Entered.");
                break;

        }

        // After getting a Perfect Chunk Data, We Then Get Into Its Childs and Loads It With the Data...!
        meChunk filledChunk = SetDataToChunk(chunk);
        filledChunk.chunkId = this.chunkDetailString; // debug stuff
        filledChunk.GetComponent<meChunkToughnessType>().toughnessTypeOfChunks = _toughnessType;
        return filledChunk;
    }

    // -- debug stuff
    public void DebugChunkDetails(int _toughnessType)
    {
        switch (_toughnessType)
        {
            case 0:
                toughnessTypeString = " VE : ";
                break;
            case 1:
                toughnessTypeString = " E : ";
                break;
            case 2:
                toughnessTypeString = " N : ";
                break;
            case 3:
                toughnessTypeString = " M : ";
                break;
            case 4:
                toughnessTypeString = " H : ";
                break;
            case 5:
                toughnessTypeString = " VH : ";
                break;
            default:
                Debug.Log("Something Unexpected Has Been Entered.");
                break;
        }
    }

    /// <summary>
    /// The Selected Chunk Holds the Data...! ok thats Obvious, but Its Floors Doesnt...! 
    /// This Function Gets Into Each Floors of the Chunks and Reads the Floor Data And Its Contents...!
    /// 
    /// </summary>
    /// <param name="_chunk">Chunk Holding Data</param>
    /// 
    private meChunk SetDataToChunk(Chunk _chunk)
    {
        // Each chunk has five floors, so both the source Chunk.floors and chunkChildFloors must
        // hold at least five entries.
        for (int i = 0; i < 5; i++)

        {
            fourChunks[fourChunksTrack].chunkChildFloors[i].floorWallType = (meFloor.FloorWallType)(_chunk.floors[i].floorWallType);
            fourChunks[fourChunksTrack].chunkChildFloors[i].floorBaseBreakablesComboNum = _chunk.floors[i].floorBaseBreakablesComboNum;
            // Check if any Dynamic Enemies Exists Or Not...!
            if (_chunk.floors[i].floorInteractables.enemyDynamic.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.enemyDynamic.Length; j++)
                {
                    // Dynamic enemy x positions are clamped to [-3.5, 3.5]. The clamp writes back
                    // into the source chunk data, so the stored value changes too.
                    if (_chunk.floors[i].floorInteractables.enemyDynamic[j].xPos < -3.5f)
                    {
                        _chunk.floors[i].floorInteractables.enemyDynamic[j].xPos = -3.5f;
                    }
                    if (_chunk.floors[i].floorInteractables.enemyDynamic[j].xPos > 3.5f)
                    {
                        _chunk.floors[i].floorInteractables.enemyDynamic[j].xPos = 3.5f;
                    }

                    SetGameobjectsToTheChunk(itemsNames.enemyDynamic, _chunk.floors[i].floorInteractables.enemyDynamic[j].xPos, chunkContentsLocalYpos.enemyDynamicLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // Check if any Static Enemies Exists Or Not...!
            if (_chunk.floors[i].floorInteractables.enemyStatic.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.enemyStatic.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.enemyStatic, _chunk.floors[i].floorInteractables.enemyStatic[j].xPos, chunkContentsLocalYpos.enemyStaticLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If Sofa Exists...! - We Load the Sofa with the required data...!
            if (_chunk.floors[i].floorInteractables.sofa.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.sofa.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.sofa, _chunk.floors[i].floorInteractables.sofa[j].xPos, chunkContentsLocalYpos.sofaLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If Luggage Trolly Exists...! - Load Luggage Trolly with the required data...!
            if (_chunk.floors[i].floorInteractables.luggageTrolly.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.luggageTrolly.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.luggageTrolly, _chunk.floors[i].floorInteractables.luggageTrolly[j].xPos, chunkContentsLocalYpos.luggageTrollyLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If Flower Pots Exists...! - Load the Pot With the required Data...!
            if (_chunk.floors[i].floorInteractables.flowerPot.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.flowerPot.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.flowerPot, _chunk.floors[i].floorInteractables.flowerPot[j].xPos, chunkContentsLocalYpos.flowerPotLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If Explosive Exists...!
            if (_chunk.floors[i].floorInteractables.explosive.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.explosive.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.explosive, _chunk.floors[i].floorInteractables.explosive[j].xPos, chunkContentsLocalYpos.explosiveLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If Mysterybox Exists...!

            if (_chunk.floors[i].floorInteractables.mysteryBox.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.mysteryBox.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.mysteryBox, _chunk.floors[i].floorInteractables.mysteryBox[j].xPos, chunkContentsLocalYpos.mysteryBoxLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If JetPack Exists...!
            if (_chunk.floors[i].floorInteractables.jetPack.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.jetPack.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.jetPack, _chunk.floors[i].floorInteractables.jetPack[j].xPos, chunkContentsLocalYpos.jetPackLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If BulletProofVest Exists...!
            if (_chunk.floors[i].floorInteractables.bulletProofVest.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.bulletProofVest.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.bulletProofVest, _chunk.floors[i].floorInteractables.bulletProofVest[j].xPos, chunkContentsLocalYpos.bulletProofVestLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If CoinMagnet Exists...!
            if (_chunk.floors[i].floorInteractables.coinMagnet.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.coinMagnet.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.coinMagnet, _chunk.floors[i].floorInteractables.coinMagnet[j].xPos, chunkContentsLocalYpos.coinMagnetLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If Coin Doubler Exists...!
            if (_chunk.floors[i].floorInteractables.coinDouble.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.coinDouble.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.coinDubler, _chunk.floors[i].floorInteractables.coinDouble[j].xPos, chunkContentsLocalYpos.coinDoublerYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If  Extra Life Exists...!
            if (_chunk.floors[i].floorInteractables.extraLife.Length > 0)
            {
                for (int j = 0; j < _chunk.floors[i].floorInteractables.extraLife.Length; j++)
                {
                    SetGameobjectsToTheChunk(itemsNames.extraLife, _chunk.floors[i].floorInteractables.extraLife[j].xPos, chunkContentsLocalYpos.extraLifeLocYpos, fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform);
                }
            }

            // If Coin Groups Exists...!

            if (_chunk.floors[i].floorInteractables.coinGroups.Length > 0)
            {
                // we track each CoinPatternGroups...!

                for (int j = 0; j < _chunk.floors[i].floorInteractables.coinGroups.Length; j++)
                {

                    // coinGroupNum is 1-based, and 0 means no pattern. Values above
                    // coinPatternPrefabs.Length go out of range.
                    int coinGroupNum = _chunk.floors[i].floorInteractables.coinGroups[j].coinGroupNum;
                    if (coinGroupNum > 0)
                    {
                        // Takes the next pooled copy from this pattern's ring of five. If more
                        // than five copies of one pattern are live at once, an active copy is
                        // reused and moved.
                        coinPatternGroup[coinGroupNum-1].coinPatternsGroup[coinPatternTrackInt[coinGroupNum - 1]].transform.parent = fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform;
                        Vector2 pos = new Vector2(_chunk.floors[i].floorInteractables.coinGroups[j].xPos, chunkContentsLocalYpos.coinGroupLocYpos[coinGroupNum - 1]);
                        coinPatternGroup[coinGroupNum - 1].coinPatternsGroup[coinPatternTrackInt[coinGroupNum - 1]].transform.localPosition = pos;
                        coinPatternGroup[coinGroupNum - 1].coinPatternsGroup[coinPatternTrackInt[coinGroupNum - 1]].transform.gameObject.SetActive(true);
                        // Track Each Packets to track the child index of the sent chunk..!
                        ControllTrackingIntIndexNum(ref coinPatternTrackInt[coinGroupNum - 1], coinPatternGroup[coinGroupNum - 1].coinPatternsGroup.Length);
                        
                    }

                }
            }

            // The floor's contents parent is activated only after all items are placed under it.
            fourChunks[fourChunksTrack].chunkChildFloors[i].contentsOfTheFloor.floorInteractablesParent.transform.gameObject.SetActive(true);

        }


        // Increment the FloorCounter...!
        Invoke("IncreaseFloorCounter", 0.1f);

        // Returns the slot that was just filled. The index has not advanced yet.
        return fourChunks[fourChunksTrack];


    }

    private void IncreaseFloorCounter()
    {
        ControllTrackingIntIndexNum(ref fourChunksTrack, fourChunks.Length);
    }

    /// <summary>
    /// Sets the  Game Objects Required With their Position...!
    /// </summary>
    /// 
    private void SetGameobjectsToTheChunk(string _gameObjectName, float xPos,float yPos, Transform _parent)
    {
        // Whatever the pool returns is renamed to the requested name, so the name matches again
        // when the object is returned to the pool.
        GameObject item = chunkContentPool.GetRequiredGameObject(_gameObjectName);
        item.transform.parent = _parent;
        Vector2 pos = new Vector2(xPos, yPos);
        item.transform.localPosition = pos;
        item.SetActive(true);
        item.name = _gameObjectName;
    }

    /// <summary>
    /// This Function Gets the Chunk Floor and Checks Each and Every Child Objects to see if they match with the list required,
    /// Then if it does, It conveys it info back to the manager who can then share it with the pool and gets it added
    /// tracked and get moved to the pool for future use...!
    /// </summary>
    ///

    public void ReparentDeactivatedFloorContents(meFloorInteractables _meFloorInteractables)
    {
        if (_meFloorInteractables.transform.childCount > 0)
        {
            // GetComponentsInChildren includes inactive children and the root itself. Nested
            // children are visited too.
            Transform[] childrenTransfroms = _meFloorInteractables.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in childrenTransfroms)
            {
                if (t.GetComponent<meEnemy_Static>() || t.GetComponent<meEnemy_Dynamic>() || t.GetComponent<meSofa>() || t.GetComponent<meExplosive>()
                     || t.GetComponent<meLuggageTrolly>() || t.GetComponent<meFlowerPot>() || t.GetComponent<meMysteryBox>() || t.GetComponent<meBulletProof>()
                     || t.GetComponent<meJetPack>() || t.GetComponent<meCoinMagnet>() || t.GetComponent<meCoinDoubler>() || t.GetComponent<meExtraLifePack>())
                {
                    SetObjectsParentBackAndDeactivate(t);
                }

                if (t.GetComponent<meCoinsPattern>() != null)
                {
                    int coinGroupNum = t.GetComponent<meCoinsPattern>().CoinGroupNum;
                    // The pattern goes back to its group parent by its stored 1-based number. It
                    // is not added back to any list, because the ring index reuses it in place.
                    t.transform.parent = coinPatternGroup[coinGroupNum - 1].coinPatternParents;
                    DeactivateAndResetTransform(t);
                }
            }
        }
    }

    /// <summary>
    /// Used In ReparentingDeactivatedChunkContents...!
    /// </summary>
    /// 
    private void SetObjectsParentBackAndDeactivate(Transform t)
    {
        // we get its name to hold on temporarily...!
        string name = t.gameObject.name;
        
        // With no pool, the object is left where it is and stays active.
        if(chunkContentPool == null)
        {
            return;
        }

            t.transform.parent = chunkContentPool.transform;

        // Hence its a pool given Object and is Manadatory to request the Pooled Object...
            chunkContentPool.AddToPooledList(t.gameObject);
            // Deactivate the Object and Make all the changes required...!
            DeactivateAndResetTransform(t);

        // we get its old name back...!
        t.gameObject.name = name;
    }

    private void DeactivateAndResetTransform(Transform _t)
    {
        _t.gameObject.SetActive(false);
        _t.transform.localPosition = Vector2.zero;
    }
    #region Chunk-Selction-By-BV
    /// <summary>
    /// Picks the least-used chunk from the given array. Every chunk with the lowest boredom value
    /// ties for the pick, one of them is chosen at random, and its value is raised by one so it
    /// loses the next tie. Example: values {2,1,1,3} give candidates at indices 1 and 2, and the
    /// chosen one becomes 2. An empty array makes boredomValueList[0] throw.
    /// </summary>
    private Chunk LowestBoredomValueChunk(Chunk[] _chunks)
    {
        // Randomize Boredom Values...!
        boredomValueList.Clear();
        for (int i = 0; i < _chunks.Length; i++)
        {
            boredomValueList.Add(_chunks[i].chunkBoredomValue);
        }

        // The shuffle has no effect on the result, because the Sort that follows fully orders the
        // list and only its minimum is read.
        ListOperation.Shuffle(boredomValueList);
        // sorts the boredom value accordingly...!
        boredomValueList.Sort();

        choosenChunksList.Clear();
        choosenChunksIndexList.Clear(); // clear out the list to enter the necessary chunks...!

        // After sorting, element 0 is the lowest boredom value in this array.
        int checkValue = boredomValueList[0];

        for (int i = 0; i < _chunks.Length; i++)
        {
            if (_chunks[i].chunkBoredomValue == checkValue)
            {
                choosenChunksList.Add(_chunks[i]);
                choosenChunksIndexList.Add(i);
            }


        }


        int randomIndex = Random.Range(0, choosenChunksList.Count);
        // This changes the Chunk object held in the category array, so the count persists across
        // picks until SetToChunksFromListBV writes the stored values back.
        choosenChunksList[randomIndex].chunkBoredomValue++;

        // The index is shown 1-based in the debug label, so chunk index 0 appears as "1".
        chunkNumString = (choosenChunksIndexList[randomIndex]+1).ToString();
        chunkDetailString = toughnessTypeString + categorieString + chunkNumString;

        // Keeps at most three recent labels. The oldest is dropped before a fourth is added, so
        // chunkDetailTexts must have at least three entries or the loop below goes out of range.
        if(chunkDetailStrings.Count>2)
        {
            chunkDetailStrings.RemoveAt(0);
        }
        chunkDetailStrings.Add(chunkDetailString);
        Debug.Log(chunkDetailString);
        

        for (int i = 0; i < chunkDetailStrings.Count; i++)
        {
            if (chunkDetailTexts[i] != null)
            {
                chunkDetailTexts[i].text = chunkDetailStrings[i];
            }
            
        }

        return choosenChunksList[randomIndex];
    }

    #endregion

    /// <summary>
    /// This Function within itself adjust the chunkcategories list to  whether The Chunk Toughness
    /// Type is expected to relay the resect chunks of the array as necessary..!
    /// PowerUP chunks have to be passed the least...!
    /// </summary>
    /// <param name="_chunkCategories"></param>
    /// <returns></returns>
    private Chunk[] RandChunkArrayAmongStandExotAndPowerUps(ChunkCategories _chunkCategories)
    {
        Chunk[] categoryChunks;

        // Thats Because We have an Added floor for the Wall design which would be most difficult to ascend...!
        int _lastFloorNo = (
            pcgChunkController.counterForRoofFloor - pcgChunkController.buildings[pcgChunkController.buildingNoCountTrack].noOfFloors + 1);

        // Essentially, a random value is created and if its satisfactory, it chooses this chunkcategories...!
        if (meGameManager.instance.floorCount == _lastFloorNo)
        {
            categoryChunks = _chunkCategories.standardChunks.chunks;
            categorieString = " Std : ";
        }
        else
        {
            // Range(0,100) with int arguments returns 0 to 99. Below 75 gives standard (75%), 75
            // to 84 gives exotic (10%), and 85 to 99 gives power-up (15%).
            int randomPercent = Random.Range(0, 100);

            int standardChance = 75;
            int exoticChance = 10;
            
            

            if (randomPercent < standardChance)
            {
                categoryChunks = _chunkCategories.standardChunks.chunks; // Give %
                categorieString = " Std : ";
            }
            else if (randomPercent >= standardChance &&  randomPercent < (standardChance + exoticChance))
            {
                categoryChunks = _chunkCategories.exoticChunks.chunks; // Give %
                categorieString = " Ext : ";
            }
            else
            {
                categoryChunks = _chunkCategories.powerUpChunks.chunks; // Give %
                categorieString = " PowUp : ";
            }
        }

        return categoryChunks;
    }

    /// <summary>
    /// The idea is, the Use this function to count the track requirements based on which the order of elements should be played..!
    /// </summary>
    /// <param name="_index">Reset and Track on Chunalyctivatingtrack or FourChunksTrack</param>
    /// <param name="maxValueToRevertAt">Max array Size from the list contained within the chunk to revert at
    /// reverts 0 as required...</param>
    
    private void ControllTrackingIntIndexNum(ref int _index, int maxValueToRevertAt)
    {
        _index++;
        if (_index > (maxValueToRevertAt - 1))
        {
            _index = 0;
        }
    }

    /// <summary>
    /// This Function Disposes All Active Chunks from the Possible Four (3 sent + Currently Playing One)...!
    /// </summary>
    public void TakeAwayChunksAfterParachuteCollect()
    {
        // Resets all four slots, including the one currently being played.
        foreach(meChunk _chunk in fourChunks)
        {
            _chunk.ResetBackWhenChunkHasBeenUsed();
        }
    }

    private void StoreBoredomValues()
    {
    }

    private void RestoreBoredomBaluesOnGameRestart()
    {

    }

    #region SetDataToChunksScriptableObject


    /// <summary>
    /// We Set Every Gameobject As Per Pre-Materialized Tuts From chunks to scriptable object
    /// Hence Every Chunk Categories, When initiated Should Have The Boredom Values For its
    /// Chunks that would be then randomed by the control of the list.
    /// </summary>
    void SetToListFromChunksBV()
    {
        // Very Easy Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryEasy.VE_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.veryEasyChunkBV.chunkBV.standardChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryEasy.VE_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.veryEasyChunkBV.chunkBV.exoticChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryEasy.VE_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.veryEasyChunkBV.chunkBV.powerUpChunksBVList, true);

        // Easy Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.easy.E_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.easyChunkBV.chunkBV.standardChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.easy.E_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.easyChunkBV.chunkBV.exoticChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.easy.E_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.easyChunkBV.chunkBV.powerUpChunksBVList, true);

        // Normal Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.normal.N_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.normalChunkBV.chunkBV.standardChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.normal.N_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.normalChunkBV.chunkBV.exoticChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.normal.N_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.normalChunkBV.chunkBV.powerUpChunksBVList, true);

        // Medium Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.medium.M_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.mediumChunkBV.chunkBV.standardChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.medium.M_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.mediumChunkBV.chunkBV.exoticChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.medium.M_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.mediumChunkBV.chunkBV.powerUpChunksBVList, true);

        // Hard Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.hard.H_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.hardChunkBV.chunkBV.standardChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.hard.H_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.hardChunkBV.chunkBV.exoticChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.hard.H_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.hardChunkBV.chunkBV.powerUpChunksBVList, true);

        // Very Hard Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryHard.VH_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.veryHardChunkBV.chunkBV.standardChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryHard.VH_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.veryHardChunkBV.chunkBV.exoticChunksBVList, true);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryHard.VH_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.veryHardChunkBV.chunkBV.powerUpChunksBVList, true);
    }

    public void SetToChunksFromListBV ()
    {
        // Very Easy Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryEasy.VE_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.veryEasyChunkBV.chunkBV.standardChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryEasy.VE_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.veryEasyChunkBV.chunkBV.exoticChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryEasy.VE_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.veryEasyChunkBV.chunkBV.powerUpChunksBVList, false);

        // Easy Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.easy.E_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.easyChunkBV.chunkBV.standardChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.easy.E_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.easyChunkBV.chunkBV.exoticChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.easy.E_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.easyChunkBV.chunkBV.powerUpChunksBVList, false);

        // Normal Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.normal.N_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.normalChunkBV.chunkBV.standardChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.normal.N_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.normalChunkBV.chunkBV.exoticChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.normal.N_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.normalChunkBV.chunkBV.powerUpChunksBVList, false);

        // Medium Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.medium.M_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.mediumChunkBV.chunkBV.standardChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.medium.M_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.mediumChunkBV.chunkBV.exoticChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.medium.M_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.mediumChunkBV.chunkBV.powerUpChunksBVList, false);

        // Hard Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.hard.H_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.hardChunkBV.chunkBV.standardChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.hard.H_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.hardChunkBV.chunkBV.exoticChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.hard.H_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.hardChunkBV.chunkBV.powerUpChunksBVList, false);

        // Very Hard Chunks Boredom Values
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryHard.VH_ChunkCategories.standardChunks.chunks, chunkToughnessTypesBV.veryHardChunkBV.chunkBV.standardChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryHard.VH_ChunkCategories.exoticChunks.chunks, chunkToughnessTypesBV.veryHardChunkBV.chunkBV.exoticChunksBVList, false);
        SetBoredomValuesToAndFromList(chunkToughnessTypes.veryHard.VH_ChunkCategories.powerUpChunks.chunks, chunkToughnessTypesBV.veryHardChunkBV.chunkBV.powerUpChunksBVList, false);

    }
    
    /// <summary>
    /// true appends the chunk values to the list, and false copies list values back by index.
    /// Calling with true more than once adds duplicates. Calling with false needs the list to be at
    /// least as long as the array.
    /// </summary>
    private void SetBoredomValuesToAndFromList(Chunk[] _chunkArray, List<int> _intList, bool _trueToFromChunksToTheListFalseFromTheListToChunks)
    {
        if(_trueToFromChunksToTheListFalseFromTheListToChunks)
        {
            for (int i = 0; i < _chunkArray.Length; i++)
            {
                _intList.Add(_chunkArray[i].chunkBoredomValue);
            }
        }
        
        if(_trueToFromChunksToTheListFalseFromTheListToChunks == false)
        {
            for (int i = 0; i < _chunkArray.Length; i++)
            {
                _chunkArray[i].chunkBoredomValue = _intList[i];
            }
        }
    }

    #endregion
}

#region Chunk-Class
//             Scriptable Data(From the Sorted Sample)

[System.Serializable]
public class ChunkToughnessType
{
    public static int b = 5;
   
    public VeryEasyChunks veryEasy;
    public EasyChunks easy;
    public NormalChunks normal;
    public MediumChunks medium;
    public HardChunks hard;
    public VeryHardChunks veryHard;
}

[System.Serializable]
public class VeryEasyChunks
{
    public ChunkCategories VE_ChunkCategories;
}

[System.Serializable]
public class EasyChunks
{
    public ChunkCategories E_ChunkCategories;   
}

[System.Serializable]
public class NormalChunks
{
    public ChunkCategories N_ChunkCategories;    
}

[System.Serializable]
public class MediumChunks
{
    public ChunkCategories M_ChunkCategories;    
}

[System.Serializable]
public class HardChunks
{
    public ChunkCategories H_ChunkCategories;
}

#endregion
