// Stand-in for UnityEngine.Rect (Unity is not available here): a 2D rectangle given by its corner (x, y) and size.
namespace UnityEngine
{
    public struct Rect
    {
        private float xValue;
        private float yValue;
        private float widthValue;
        private float heightValue;

        public Rect(float x, float y, float width, float height)
        {
            xValue = x;
            yValue = y;
            widthValue = width;
            heightValue = height;
        }

        public float x { get { return xValue; } set { xValue = value; } }
        public float y { get { return yValue; } set { yValue = value; } }
        public float width { get { return widthValue; } set { widthValue = value; } }
        public float height { get { return heightValue; } set { heightValue = value; } }

        // The corner with the smallest x and y. Setting it moves that corner and keeps the opposite one in place.
        public Vector2 min
        {
            get { return new Vector2(xValue, yValue); }
            set
            {
                float xMax = xValue + widthValue;
                float yMax = yValue + heightValue;
                xValue = value.x;
                yValue = value.y;
                widthValue = xMax - value.x;
                heightValue = yMax - value.y;
            }
        }
    }
}
