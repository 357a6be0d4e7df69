/*
 * Declares serializable data shapes for procedurally built chunks, edited in the Unity inspector,
 * plus a test component that triggers chunk generation. Chunks are grouped by category into
 * arrays, each chunk holding a name, a boredom value and its floors; interactable items are placed
 * by x position, with their local y positions kept separately per item kind. ChunkToughnessTypeBV
 * holds one ChunkBV per toughness level, each with integer lists per category. The component's
 * method passes only toughnessType to the chunk data object.
 */
using UnityEngine;

/// <summary>
/// Wraps one set of chunk categories for the very hard level.
/// </summary>
[System.Serializable]
public class VeryHardChunks
{
    public ChunkCategories VH_ChunkCategories ;
}


[System.Serializable]   public class ChunkCategories
{
    public StandardChunks standardChunks;
    public ExoticChunks exoticChunks;
    public PowerUpChunks powerUpChunks;
}

[System.Serializable]    public class  StandardChunks
{
    public Chunk[] chunks;
}



[System.Serializable]    public class  ExoticChunks
{
    public Chunk[] chunks;
}


[System.Serializable]    public class  PowerUpChunks
{
    public Chunk[] chunks;
}


[System.Serializable]   public class Chunk
 {

    public string name;
    public int chunkBoredomValue;
    /// <summary>
    /// Starts with length five; data serialized by Unity can replace it with another length.
    /// </summary>
    public Floor[] floors = new Floor[5];
 }

/// <summary>
/// One array per kind of item on a floor, each entry placing an item along x.
/// </summary>
[System.Serializable]
public class FloorInteractables
{
  public EnemyDynamic[] enemyDynamic;

  public EnemyStatic[] enemyStatic;

  public Sofa[] sofa;

  public Explosive[] explosive;

  public LuggageTrolly[] luggageTrolly;

  public FlowerPot[] flowerPot;

  public MysteryBox[] mysteryBox;

  public JetPack[] jetPack;
  public BulletProofVest[] bulletProofVest;

  public CoinMagnet[] coinMagnet;

  public CoinDoubler[] coinDouble;

  public ExtraLife[] extraLife;

  public CoinGroups[] coinGroups;
}

/// <summary>
/// One string per item kind, matching FloorInteractables' kinds except that it has no entry for
/// coin groups.
/// </summary>
[System.Serializable]
public class ItemsNames
{
    public string enemyDynamic;
    public string enemyStatic;
    public string sofa;
    public string explosive;
    public string luggageTrolly;
    public string flowerPot;
    public string mysteryBox;
    public string jetPack;
    public string bulletProofVest;
    public string coinMagnet;
    public string coinDubler;
    public string extraLife;
}



[System.Serializable]
public class EnemyDynamic
{
    public float xPos;
}

[System.Serializable]
public class Sofa
{
    public float xPos;
}

[System.Serializable]
public class LuggageTrolly
{
    public float xPos;
}

[System.Serializable]
public class FlowerPot
{
    public float xPos;
}

[System.Serializable]
public class MysteryBox
{
    public float xPos;
}

[System.Serializable]
public class JetPack
{
    public float xPos;
}

[System.Serializable]
public class BulletProofVest
{
    public float xPos;
}

[System.Serializable]
public class CoinMagnet
{
    public float xPos;
}

[System.Serializable]
public class ExtraLife
{
    public float xPos;
}
/// <summary>
/// Pairs an x position with a coin group number rather than a position alone.
/// </summary>
[System.Serializable]
public class CoinGroups
{
    public float xPos;
    public int coinGroupNum;
}
[System.Serializable]
public class CoinPatternsGroup
{
    public Transform coinPatternParents;

    public Transform[] coinPatternsGroup;
}

/// <summary>
/// The Space attributes only add inspector gaps between groups; they do not change the stored
/// values.
/// </summary>
[System.Serializable]
public class ChunkContentsLocalYposition
{
    public float enemyDynamicLocYpos;
    public float enemyStaticLocYpos;
   
    [Space(10)]
    public float sofaLocYpos;
    public float explosiveLocYpos;
    public float luggageTrollyLocYpos;
    public float flowerPotLocYpos;


    [Space(10)]
    public float mysteryBoxLocYpos;


    [Space(10)]
    public float jetPackLocYpos;
    public float bulletProofVestLocYpos;

    public float coinMagnetLocYpos;
    public float coinDoublerYpos;
    public float extraLifeLocYpos;


    [Space(10)]     //Coins
    public string CoinGroupsLocalYpositions;
    /// <summary>
    /// An array of local y values for coin groups, unlike the single value kept for each other item
    /// kind.
    /// </summary>
    public float[] coinGroupLocYpos;
}

[System.Serializable]
public class CoinsGroup
{

    public meCoinsPattern[] coinPattern;
}

[System.Serializable]
public class Test
{
    public string name = "Test ";
}

/// <summary>
/// Six fields in the same order as the 0 to 5 toughness tooltips below.
/// </summary>
[System.Serializable]
public class ChunkToughnessTypeBV
{ 
    public VeryEasyChunksBV veryEasyChunkBV;

    public EasyChunksBV easyChunkBV;

    public NormalChunksBV normalChunkBV;

    public MediumChunksBV mediumChunkBV;

    public HardChunksBV hardChunkBV;

    public VeryHardChunksBV veryHardChunkBV;

}


[System.Serializable]
public class VeryEasyChunksBV
{ 
  
    public ChunkBV chunkBV;

}

[System.Serializable]
public class EasyChunksBV
{
  
    public ChunkBV chunkBV;

}

[System.Serializable]
public class NormalChunksBV
{
 
    public ChunkBV chunkBV;
}

[System.Serializable]
public class MediumChunksBV
{

    public ChunkBV chunkBV;
}

[System.Serializable]
public class HardChunksBV
{
   
    public ChunkBV chunkBV;
}

[System.Serializable]
public class VeryHardChunksBV
{ 
   
    public ChunkBV chunkBV;
}

[System.Serializable]
public class ChunkBV
{
    public System.Collections.Generic.List<int> standardChunksBVList;
    public System.Collections.Generic.List<int> exoticChunksBVList;
    public System.Collections.Generic.List<int> powerUpChunksBVList;
}

public class mePCG_ChunkTestVerification : MonoBehaviour 
{
    public mePCG_ChunkData pcgChunkData;

    public meChunk actualChunkFromHirerachy;

    [Tooltip("0 - Very Easy, 1 - Easy, 2 - Normal, 3 - Medium, 4 - Hard, 5 - Very Hard")]
    public int ChunkToughnessType;

    [Tooltip("0 - Very Easy, 1 - Easy, 2 - Normal, 3 - Medium, 4 - Hard, 5 - Very Hard")]
    public int toughnessType;

    [Tooltip("0 - Standard, 1 - Exotic, 2 - PowerUp")]
    public int chunkCategories;


    public int chunkNum;
    /// <summary>
    /// Hands toughnessType, expected in 0 to 5 per its tooltip, to the chunk data object; no other
    /// field here is passed.
    /// </summary>
    public void ClickToGenerateChunk()
    {
        pcgChunkData.SetChunkOnTheBasisOfNextChunkData_byPCGChunkController(toughnessType);
    }
} 
