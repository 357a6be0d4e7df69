// Stand-in for Spine-Unity's SkeletonGraphic (the Spine runtime is not available here): a UI graphic keeping its animation state and skeleton; nothing is drawn.
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic, ISkeletonAnimation
    {
        public bool unscaledTime;

        public AnimationState AnimationState { get; } = new AnimationState();

        public Skeleton Skeleton { get; } = new Skeleton();
    }
}
