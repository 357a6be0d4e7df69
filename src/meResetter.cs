/*
 * A trigger under the player that recycles the objects it overlaps. Chunks, and every listed
 * spawnable kind (enemies, hostages, coins, props, coin parents, prop groups and coin patterns),
 * are moved to local position zero and deactivated. The player reference is read from the direct
 * parent at Start.
 */
using UnityEngine;

public class meResetter : MonoBehaviour
{

    [SerializeField]
    private mePlayer player;

    private void Start()
    {
        // This needs a parent; its mePlayer replaces the inspector value, or the field becomes
        // null if the parent has none.
        player = this.transform.parent.GetComponent<mePlayer>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform otherTransform = other.GetComponent<Transform>();

            if (otherTransform.GetComponent<meChunk>() != null)
            {
                otherTransform.transform.localPosition = Vector2.zero;
                otherTransform.gameObject.SetActive(false);
            }
            else if (otherTransform.GetComponent<meEnemy_Dynamic>() != null || otherTransform.GetComponent<meEnemy_Static>() != null
            || otherTransform.GetComponent<meHostage>() != null || otherTransform.GetComponent<meCoin>() != null || otherTransform.GetComponent<meProps>() != null 
            || otherTransform.GetComponent<meCoinsParent>() != null || otherTransform.GetComponent<mePropsGroupParent>() != null|| otherTransform.GetComponent<meCoinsPattern>() != null)

            {
                otherTransform.transform.localPosition = Vector2.zero;
                otherTransform.gameObject.SetActive(false);
            }
        }
    }
}
