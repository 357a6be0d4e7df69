/*
 * Moves a coin toward the player once homing is on, while a prop reward coin first flies out from
 * the destruction point. Each enable clears homing and schedules InvertMovement 0.3 s later, which
 * ends the outward flight and turns homing on; homing only runs once player is set, by the reward
 * manager on enable or by the magnet call. Coins that were enabled as rewards go back to the
 * reward manager's list when disabled.
 */
using UnityEngine;

public class meCoin : MonoBehaviour
{
    [HideInInspector]
    public Transform player;

    [HideInInspector]
    public bool thisCoinAsPropsReward = false;

    [HideInInspector]
    public bool moveTowardsPlayer = false;

    private bool addToPooledList = false;

    [HideInInspector]
    public bool moveAwayAfterPropsDestruction = false;

    [HideInInspector]
    public Vector2 propsDestructionPoint;

    [HideInInspector]
    public Vector2 directionToMoveAway;

    [SerializeField]
    private float moveTowardsPlayerSpeed = 1f;

    private void OnEnable()
    {
        moveTowardsPlayer = false;
        SetPlayerIfRewardCoin();
    }

    private void OnDisable()
    {
        if (addToPooledList && GetComponentInParent<mePropsHitCoinRewardManager>() != null)
        {
            GetComponentInParent<mePropsHitCoinRewardManager>().AddBackToList(this.gameObject);
        }
    }

    private void Update()
    {
        MoveTowardsPlayer_byUpdate();
        MoveAwayAfterPropsDestruction_byUpdate();
    }

    /// <summary>
    /// When the player collides with the magnet's area,apply 
    /// smooth force that moves it towards the player
    /// </summary>
    /// <param name="_playerTransform"></param>
    public void MoveTowardPlayerByPlayerMagnetArea(Transform _playerTransform)
    {
        player = _playerTransform;
        moveTowardsPlayer = true;
    }

    private void SetPlayerIfRewardCoin()
    {
        if (thisCoinAsPropsReward)
        {
            // Needs thisCoinAsPropsReward set before the coin is enabled and a
            // mePropsHitCoinRewardManager above it.
            player = GetComponentInParent<mePropsHitCoinRewardManager>().player.transform;
            addToPooledList = true;
        }

        Invoke("InvertMovement", 0.3f);
    }

    private void MoveAwayAfterPropsDestruction_byUpdate()
    {
        if (thisCoinAsPropsReward)
        {
            // Recomputed every frame from the current position, so the coin keeps heading straight
            // away from that point at five times moveTowardsPlayerSpeed.
            directionToMoveAway = ((Vector2)transform.position) - propsDestructionPoint;
            transform.Translate(directionToMoveAway.normalized * moveTowardsPlayerSpeed * Time.deltaTime * 5f);
        }
    }

    private void MoveTowardsPlayer_byUpdate()
    {
        if (moveTowardsPlayer == true && player != null)
        {
            float speedFactor = 15f;
            // At moveTowardsPlayerSpeed 1 and 60 fps the step is 0.25 units a frame, or about 0.67
            // with the jetpack; MoveTowards never overshoots the player.
            if (player.GetComponent<mePlayer>().playerState == mePlayer.PlayerState.flyingWithJetPack)
            {
                speedFactor = 40f;
            }

            transform.position = Vector2.MoveTowards(transform.position, player.position, Time.deltaTime * moveTowardsPlayerSpeed * speedFactor);
        }
    }

    private void InvertMovement()
    {
        thisCoinAsPropsReward = false;
        moveTowardsPlayer = true;
    }
}
