// Plain stand-in for the ThinkingAnalytics SDK (the analytics service): each call writes one line with its name and arguments.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace ThinkingAnalytics
{
    public static class ThinkingAnalyticsAPI
    {
        public static void Track(string eventName, Dictionary<string, object> properties) { Write("Track " + eventName, properties); }
        public static void UserSet(Dictionary<string, object> properties) { Write("UserSet", properties); }
        public static void UserSetOnce(Dictionary<string, object> properties) { Write("UserSetOnce", properties); }
        public static void UserAdd(Dictionary<string, object> properties) { Write("UserAdd", properties); }
        public static void UserAdd(string property, object value) { Write("UserAdd", new Dictionary<string, object> { { property, value } }); }
        /// <summary>
        /// Super properties are only logged, not kept, so later Track lines do not carry them as
        /// the SDK's events would.
        /// </summary>
        public static void SetSuperProperties(Dictionary<string, object> properties) { Write("SetSuperProperties", properties); }
        public static void Identify(string distinctId) { Write("Identify " + distinctId, null); }
        public static void Login(string accountId) { Write("Login " + accountId, null); }
        public static void EnableAutoTrack(AUTO_TRACK_EVENTS events) { Write("EnableAutoTrack " + events, null); }

        static void Write(string call, Dictionary<string, object> properties)
        {
            string args = properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + Format(p.Value)));
            Debug.Log("ThinkingAnalytics " + call + args);
        }

        static string Format(object value)
        {
            if (value is System.DateTime time) return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
