// Stand-in for Spine-Unity's SkeletonRenderer (the Spine runtime is not available here): a component holding a skeleton; nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        public Skeleton Skeleton { get; } = new Skeleton();
    }
}
