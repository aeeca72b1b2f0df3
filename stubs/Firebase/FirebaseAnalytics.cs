// Stand-in for Firebase Analytics: every call is printed and kept in order in Logged.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        // One line per call, e.g. "LogEvent ButtonMenu Play 1", "SetUserProperty Comment Yes".
        public static readonly List<string> Logged = new List<string>();

        public static void LogEvent(string name)
        {
            Log("LogEvent " + name);
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            Log("LogEvent " + name + " " + parameterName + " " + parameterValue.ToString(CultureInfo.InvariantCulture));
        }

        public static void LogEvent(string name, string parameterName, float parameterValue)
        {
            Log("LogEvent " + name + " " + parameterName + " " + parameterValue.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetUserProperty(string name, string property)
        {
            Log("SetUserProperty " + name + " " + property);
        }

        public static void Reset()
        {
            Logged.Clear();
        }

        static void Log(string line)
        {
            Logged.Add(line);
            Console.WriteLine("Analytics: " + line);
        }
    }
}
