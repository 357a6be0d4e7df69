// Stand-in for UnityEngine.Keyframe (Unity is not available here): one point (time, value) of an AnimationCurve.
namespace UnityEngine
{
    public struct Keyframe
    {
        public float time { get; set; }

        public float value { get; set; }
    }
}
