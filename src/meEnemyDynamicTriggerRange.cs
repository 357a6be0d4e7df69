/*
 * Sets and clears the linked dynamic enemy's player-detection flag as colliders enter, stay in and
 * leave this range, and resets the enemy to idle walking whenever the player is in stealth mode.
 */
using UnityEngine;

public class meEnemyDynamicTriggerRange : MonoBehaviour
{
    [SerializeField]
    meEnemy_Dynamic dynamicEnemy;

    private void OnTriggerEnter2D(Collider2D other)
    {
        Transform otherTrans = other.GetComponent<Transform>();
        
        if (!meObjectsPoolingManager.instance.player.stealthMode && otherTrans.GetComponent<mePlayer>() != null && !dynamicEnemy.playerFoundInRange)
        {
            dynamicEnemy.playerFoundInRange = true;
        }

        if (meObjectsPoolingManager.instance.player.stealthMode)
        {
            dynamicEnemy.MoveNormal();
        }
    }

    /// <summary>
    /// Repeats the enter check every frame. A player already inside is detected once stealth ends,
    /// and stealth keeps resetting the enemy as long as any collider stays inside.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        Transform otherTrans = other.GetComponent<Transform>();

        if (!meObjectsPoolingManager.instance.player.stealthMode && otherTrans.GetComponent<mePlayer>() != null && !dynamicEnemy.playerFoundInRange)
        {
            dynamicEnemy.playerFoundInRange = true;
        }

        if (meObjectsPoolingManager.instance.player.stealthMode)
        {
            dynamicEnemy.MoveNormal();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        Transform otherTrans = other.GetComponent<Transform>();

        if (otherTrans.GetComponent<mePlayer>() != null && dynamicEnemy.playerFoundInRange)
        {
            dynamicEnemy.playerFoundInRange = false;
            dynamicEnemy.MoveNormal();
        }
    }
}
