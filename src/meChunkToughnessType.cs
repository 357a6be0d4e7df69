using UnityEngine;

/// <summary>
/// Difficulty tier of a chunk, stored as an integer from 0 to 5.
/// </summary>
public class meChunkToughnessType : MonoBehaviour
{
    /// <summary>
    /// 0 - VeryEasy, 1 - Easy, 2 - Normal, 3 - Medium, 4 - Hard, 5 - VeryHard
    /// </summary>
    [Tooltip("0 - VeryEasy, 1 - Easy, 2 - Normal, 3 - Medium, 4 - Hard, 5 - VeryHard")]
    public int toughnessTypeOfChunks;
}
