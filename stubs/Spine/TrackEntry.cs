// Stand-in for Spine's TrackEntry (the Spine runtime is not available here): the animation set on one track, by name, and whether it loops.
namespace Spine
{
    public class TrackEntry
    {
        internal TrackEntry(string animationName, bool loop)
        {
            AnimationName = animationName;
            Loop = loop;
        }

        public string AnimationName { get; }
        public bool Loop { get; }
    }
}
