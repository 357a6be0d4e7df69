// Stand-in for UnityEngine.Bounds (Unity is not available here): an axis-aligned box given by its centre and size.
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 centerValue;
        private Vector3 sizeValue;

        public Bounds(Vector3 center, Vector3 size)
        {
            centerValue = center;
            sizeValue = size;
        }

        public Vector3 center { get { return centerValue; } set { centerValue = value; } }

        public Vector3 size { get { return sizeValue; } set { sizeValue = value; } }
    }
}
