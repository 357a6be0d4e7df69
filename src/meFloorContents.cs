/*
 * Tags a floor with a difficulty level and with flags for the kinds of content it holds. It
 * contains data only and has no behavior.
 */
using UnityEngine;

public class meFloorContents : MonoBehaviour {

    public FloorType floorType;

    // Contents Type:
    public bool coin, enemeStatic, enemyDynamic, Tv, Freez, Cylinder, Chair, Table,
       WashingMachine, Hostage;

    // Floor Difficulty Type:
    public enum FloorType {
        none,           // 0
        easy,           // 1
        medium,         // 2
        hard            // 3
    }
}
