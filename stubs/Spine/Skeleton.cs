// Stand-in for Spine's Skeleton (the Spine runtime is not available here): keeps the colour it is tinted with (white until set).
namespace Spine
{
    public class Skeleton
    {
        internal Skeleton()
        {
            Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        }

        public UnityEngine.Color Color { get; internal set; }
    }
}
