/*
 * Gives other scripts one static entry point to shared scene objects and, in Start, creates
 * runtime copies of a few prefabs. Awake sets instance every time, so the last manager to wake is
 * the one stored. PoolGameObjects stores the new copies in the public fields, so those fields
 * point at scene copies only after Start.
 */
using UnityEngine;

public class meObjectsPoolingManager : MonoBehaviour
{
    #region public properties and initialization

    public static meObjectsPoolingManager instance;
	public Camera mainCamera;
	
	[Space(10)]
	public mePCG_ChunkController pcgChunkController;
	public mePCG_ChunkData pcgChunkData;
	
	[Space(10)]
	public mePlayer player;
	public mePlayerAnimationController playerAnimatorController;

	[Space(10)]
	public meGroundFloor groundFloor;
	public meBackground background;
	
	[Space(10)]
	public meParachuteAreaController parachuteAreaController;
	public cs_ParachuteCoinManager parachuteCoinManager;
	
	[Space(10)]
    public meMissileController missileController;

	public meMovingExtraLife movingExtraLife;

    [Space(10)]
	public GameObject tapToJumpFloorInstruction;

	[SerializeField]
	private meFlashEffect flashEffect;

	[SerializeField]
	private PrefabsToPool prefabsToPool;

    //-------------
    public static meObjectsPoolingManager Instance {
        get {
            return instance;
        }
    }
    //------------
    #endregion
    //------------ Unity Calls
    void Awake() {
        instance = this;
    }
    void Start() {
        PoolGameObjects();   
    }
    //----------
    public void ShowFlashEffect()
    {
    	flashEffect.Flash();
    } 

    private void PoolGameObjects()
    {
        GameObject tempGO = Instantiate(prefabsToPool.missileController);
        // Naming each copy after its prefab drops the "(Clone)" suffix Unity adds on Instantiate.
        tempGO.name = prefabsToPool.missileController.name;
        missileController = tempGO.GetComponent<meMissileController>();
        tempGO.SetActive(true);

        tempGO = Instantiate(prefabsToPool.movingExtraLife);
        tempGO.name = prefabsToPool.movingExtraLife.name;
        movingExtraLife = tempGO.GetComponent<meMovingExtraLife>();
        tempGO.SetActive(false);

        tempGO = Instantiate(tapToJumpFloorInstruction);
        tempGO.name = tapToJumpFloorInstruction.name;
        tempGO.SetActive(false);
        // The field held the prefab until here; from now on it refers to the inactive scene copy.
        tapToJumpFloorInstruction = tempGO;
    }
}

/// <summary>
/// Serializable so the two prefab references show in the inspector under prefabsToPool.
/// </summary>
[System.Serializable]
public class PrefabsToPool
{
    public GameObject missileController;
    public GameObject movingExtraLife;
}
