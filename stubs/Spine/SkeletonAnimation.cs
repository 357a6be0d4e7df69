// Stand-in for Spine-Unity's SkeletonAnimation (the Spine runtime is not available here): keeps the animation state, loop flag and time scale; nothing is played.
using System;

namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation
    {
        [NonSerialized]
        public AnimationState state = new AnimationState();
        public bool loop;
        public float timeScale = 1f;

        public string AnimationName
        {
            get
            {
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.AnimationName;
            }
            set { state.SetAnimation(0, value, loop); }
        }
    }
}
