using UnityEngine;

public enum RewardType {
    ChangeCharacter,
    NotEnoughCoin,
    ContinueRun,
}

public class cs_watchAdRequest : MonoBehaviour {
    public RewardType rewardType;
}
