using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Without Serializable, Unity drops these fields from the inspector and saved data.
/// </summary>
[System.Serializable]
public class Building
{
    public string name;
    public int noOfFloors; //Fixed value for a building
    public int noOfChunks; //How many chunks have not been shuffled yet

    [Tooltip("How many different chunk suffle is possible in this building ?")]
    public ChunkSuffling[] noOfChunkSuffle;
}
