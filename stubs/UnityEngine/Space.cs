// Stand-in for UnityEngine.Space (Unity is not available here): the frame a Translate or Rotate is expressed in.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}
