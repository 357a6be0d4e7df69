// Stand-in for Spine-Unity's ISkeletonAnimation (the Spine runtime is not available here): a component that has a skeleton.
namespace Spine.Unity
{
    public interface ISkeletonAnimation
    {
        Skeleton Skeleton { get; }
    }
}
