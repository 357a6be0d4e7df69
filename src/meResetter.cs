using UnityEngine;

public class meResetter : MonoBehaviour
{

    [SerializeField]
    private mePlayer player;

    /// <summary>
    /// Expects this object to be a direct child of the mePlayer object; otherwise player is null.
    /// </summary>
    private void Start()
    {
        player = this.transform.parent.GetComponent<mePlayer>();
    }

    /// <summary>
    /// Recycles pooled level pieces once they reach the resetter, so they can be reused ahead of
    /// the player.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform tempTransform = other.GetComponent<Transform>();

            // Chunks and the listed enemies, hostages, coins and props all get the same treatment:
            // they are moved to their parent's origin and deactivated. Any other collider is left
            // untouched.
            if (tempTransform.GetComponent<meChunk>() != null)
            {
                tempTransform.transform.localPosition = Vector2.zero;
                tempTransform.gameObject.SetActive(false);
            }
            else if (tempTransform.GetComponent<meEnemy_Dynamic>() != null || tempTransform.GetComponent<meEnemy_Static>() != null
            || tempTransform.GetComponent<meHostage>() != null || tempTransform.GetComponent<meCoin>() != null || tempTransform.GetComponent<meProps>() != null 
            || tempTransform.GetComponent<meCoinsParent>() != null || tempTransform.GetComponent<mePropsGroupParent>() != null|| tempTransform.GetComponent<meCoinsPattern>() != null)

            {
                tempTransform.transform.localPosition = Vector2.zero;
                tempTransform.gameObject.SetActive(false);
            }
        }
    }
}
