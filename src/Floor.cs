/*
 * Serializable floor record grouping a name, wall type, breakables combo number and interactables.
 */
using UnityEngine;

[System.Serializable]
public class Floor {

	public string name;
	public meFloor.FloorWallType floorWallType;
	public int floorBaseBreakablesComboNum;
	public FloorInteractables floorInteractables;

}
