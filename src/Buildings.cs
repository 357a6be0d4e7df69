/*
 * Serializable Unity data record holding a building's name, floor and chunk counts, and its
 * shuffle options.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Buildings 
{
    public string name;
    public int noOfFloors; //Fixed value for a building
    public int noOfChunks;

    [Tooltip("How many different chunk Shuffle is possible in this building ?")]
    public ChunksSuffling[] noOfChunkShuffle;

}
