/*
 * Holds an Inspector-filled list of the star GameObjects in one pattern.
 */
using System.Collections.Generic;
using UnityEngine;

public class cs_StarPattern : MonoBehaviour
{

    public List<GameObject> starObject = new List<GameObject>();
}
