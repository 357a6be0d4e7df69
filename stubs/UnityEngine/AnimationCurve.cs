// Stand-in for UnityEngine.AnimationCurve (Unity is not available here): a curve through keys, joined by straight lines.
namespace UnityEngine
{
    public class AnimationCurve
    {
        private Keyframe[] keys = new Keyframe[0];    // in time order, as the inspector holds them

        // Straight line between the two keys around time; the first or last key's value outside them; 0 with no keys.
        public float Evaluate(float time)
        {
            if (keys.Length == 0)
                return 0f;
            if (time <= keys[0].time)
                return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time)
                return last.value;
            int i = 1;
            while (keys[i].time < time)
                i++;
            Keyframe from = keys[i - 1];
            Keyframe to = keys[i];
            float span = to.time - from.time;
            if (span <= 0f)
                return to.value;
            return from.value + (to.value - from.value) * ((time - from.time) / span);
        }
    }
}
