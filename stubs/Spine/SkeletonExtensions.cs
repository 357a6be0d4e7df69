// Stand-in for Spine-Unity's SkeletonExtensions (the Spine runtime is not available here): tints a skeleton.
using UnityEngine;

namespace Spine.Unity
{
    public static class SkeletonExtensions
    {
        public static void SetColor(this Skeleton skeleton, Color color)
        {
            skeleton.Color = color;
        }
    }
}
