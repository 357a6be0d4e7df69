// Stand-in for UnityEngine.Quaternion (Unity is not available here): rotations, built from Euler angles in degrees.
namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Degrees. As in Unity the rotation turns about z first, then x, then y (all about the world axes).
        public static Quaternion Euler(float x, float y, float z)
        {
            return AboutAxis(0f, 1f, 0f, y) * AboutAxis(1f, 0f, 0f, x) * AboutAxis(0f, 0f, 1f, z);
        }

        private static Quaternion AboutAxis(float ax, float ay, float az, float degrees)
        {
            float half = degrees * Mathf.Deg2Rad * 0.5f;
            float s = System.MathF.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, System.MathF.Cos(half));
        }

        // The Euler angles (degrees, each in [0, 360)) that Euler turns back into this rotation.
        internal Vector3 eulerAngles
        {
            get
            {
                // Entries of the rotation matrix R = Ry * Rx * Rz (row, column): m12 = -sin x, m02 = sin y cos x,
                // m22 = cos y cos x.
                float m12 = 2f * (y * z - w * x);
                float m02 = 2f * (x * z + w * y);
                float m22 = 1f - 2f * (x * x + y * y);
                float cosX = System.MathF.Sqrt(m02 * m02 + m22 * m22);
                float ex = System.MathF.Atan2(-m12, cosX);
                // Near x = +-90 (gimbal lock) y and z turn about the same axis: put it all in z.
                float ey = cosX > 1E-06f ? System.MathF.Atan2(m02, m22) : 0f;
                // z from what is left, Rz = Rx^-1 * Ry^-1 * R, so that it also makes up for any error in x and y.
                float m00 = 1f - 2f * (y * y + z * z);
                float m10 = 2f * (x * y + w * z);
                float m20 = 2f * (x * z - w * y);
                float sx = System.MathF.Sin(ex), cx = System.MathF.Cos(ex);
                float sy = System.MathF.Sin(ey), cy = System.MathF.Cos(ey);
                float ez = System.MathF.Atan2(cx * m10 + sx * (sy * m00 + cy * m20), cy * m00 - sy * m20);
                return new Vector3(Degrees360(ex), Degrees360(ey), Degrees360(ez));
            }
        }

        private static float Degrees360(float radians)
        {
            float d = radians * Mathf.Rad2Deg % 360f + 0f; // + 0f turns -0 into 0
            if (d < 0f)
                d += 360f;
            if (d >= 360f)
                d -= 360f;
            return d;
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (n == 0f)
                return new Quaternion(0f, 0f, 0f, 0f);
            return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        // Rotation b followed by rotation a. (Operators must be public in C#; the game does not use this one.)
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Rotates the vector: q v q^-1 for a unit q, written out as v + w t + u x t with u = (x, y, z), t = 2 u x v.
        // (Operators must be public in C#; the game does not use this one.)
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2f * (q.y * v.z - q.z * v.y);
            float ty = 2f * (q.z * v.x - q.x * v.z);
            float tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(
                v.x + q.w * tx + (q.y * tz - q.z * ty),
                v.y + q.w * ty + (q.z * tx - q.x * tz),
                v.z + q.w * tz + (q.x * ty - q.y * tx));
        }
    }
}
