/*
 * On Awake, stores the first active instance of each manager type found in the loaded scenes,
 * replacing any Inspector value. A reference ends up null if no such object exists.
 */
using UnityEngine;

public class meFloorInteractables : MonoBehaviour {

    // Components:
    public mePropsHitCoinRewardManager propsHitCoinRewardManager;
    public mePCG_ChunkController pcgChunkController;

    private void Awake() {
        propsHitCoinRewardManager = (mePropsHitCoinRewardManager)FindObjectOfType(typeof(mePropsHitCoinRewardManager));
        pcgChunkController = (mePCG_ChunkController)FindObjectOfType(typeof(mePCG_ChunkController));
    }
}
