// Stand-in for UnityEngine.Mathf (Unity is not available here): the float maths helpers the game's scripts call.
namespace UnityEngine
{
    public static class Mathf
    {
        internal const float Deg2Rad = (float)(System.Math.PI / 180.0);
        internal const float Rad2Deg = (float)(180.0 / System.Math.PI);

        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
                return min;
            if (value > max)
                return max;
            return value;
        }

        internal static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }

        public static float Floor(float f)
        {
            return System.MathF.Floor(f);
        }

        // t is clamped to [0, 1].
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        // Goes 0 -> length -> 0 as t grows, repeating every 2 * length.
        public static float PingPong(float t, float length)
        {
            t = Repeat(t, length * 2f);
            return length - Abs(t - length);
        }

        internal static float Repeat(float t, float length)
        {
            return Clamp(t - Floor(t / length) * length, 0f, length);
        }

        public static float Sin(float f)
        {
            return System.MathF.Sin(f);
        }

        // Critically damped spring towards target, reaching it in about smoothTime seconds, never overshooting.
        // Uses the approximation exp(-x) ~ 1 / (1 + x + 0.48 x^2 + 0.235 x^3) of the exact solution.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            smoothTime = System.Math.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float deltaTime = Time.deltaTime;
            float x = omega * deltaTime;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);

            float change = current - target;
            float temp = (currentVelocity + omega * change) * deltaTime;
            currentVelocity = (currentVelocity - omega * temp) * decay;
            float output = target + (change + temp) * decay;

            // Passed the goal: stop on it.
            if ((target - current > 0f) == (output > target))
            {
                output = target;
                currentVelocity = 0f;
            }
            return output;
        }
    }
}
