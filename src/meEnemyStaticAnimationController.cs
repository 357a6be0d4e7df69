/*
 * Drives the static enemy's Spine skeleton, switching it to the "HitAnim" clip while firing and to
 * "Hit_DeathAnim3" on death.
 */
using UnityEngine;
using Spine.Unity;

public class meEnemyStaticAnimationController : meAnimationController
{
    [SerializeField]
    SkeletonAnimation staticEnemyAnimationController;

    public void FiringAnimation()
    {
        SetAnimation(staticEnemyAnimationController, 1f, "HitAnim", true);
    }

    public void DieAnimation()
    {
        SetAnimation(staticEnemyAnimationController, 1f, "Hit_DeathAnim3", false);
    }
}
