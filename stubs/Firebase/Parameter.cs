// Stand-in for Firebase Analytics' Parameter (the Firebase SDK is not available here): one named value sent with an event.
using System;
using System.Globalization;

namespace Firebase.Analytics
{
    public class Parameter : IDisposable
    {
        internal readonly string name;
        internal readonly string value;

        public Parameter(string parameterName, long parameterValue)
        {
            name = parameterName;
            value = parameterValue.ToString(CultureInfo.InvariantCulture);
        }

        public Parameter(string parameterName, string parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        public void Dispose()
        {
        }
    }
}
