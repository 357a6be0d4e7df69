/*
 * Plays the dynamic enemy's walk, run or death animation by name on one Spine SkeletonAnimation
 * through the inherited SetAnimation helper.
 */
using UnityEngine;

public class meEnemyDynamicAnimationController : meAnimationController
{
    [SerializeField]
    private Spine.Unity.SkeletonAnimation dynamicEnemySkeletonAnimation;

    public void NormalWalking()
    {
        SetAnimation(dynamicEnemySkeletonAnimation, 1f, "DynamicEnim_WackAnim", true);
    }

    public void RunAnimation()
    {
        SetAnimation(dynamicEnemySkeletonAnimation, 1, "DynamicEnim_RunAnim", true);
    }

    public void DieAnimation()
    {
        // Death passes false where walk and run pass true.
        SetAnimation(dynamicEnemySkeletonAnimation, 1, "DynamicEnim_DeathAnim", false);
    }
}
