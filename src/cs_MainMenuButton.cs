/*
 * Lists the kinds of reward, and a component that holds one of them, set in the Inspector.
 */
using UnityEngine;

public enum RewardType {
    ChangeCharacter,
    NotEnoughCoin,
    ContinueRun,
    Reward2XPoint,
    ExtraCoins,
    Revive,
}

public class cs_watchAdRequest : MonoBehaviour {
    public RewardType rewardType;
}
