/*
 * Stamps the current local time into the saved record, as a DateTime binary value, whenever the
 * app quits or pauses. It later reports how much time has passed since that stamp. The integer
 * getter reads the stamp from the record, while the double getter parses a string saved under the
 * PlayerPrefs key "LastTime".
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace Jalnono
{
    public class OfflineTimeManager : Singleton<OfflineTimeManager>
    {
        protected OfflineTimeManager()
        {
        }

        void Awake()
        {
        }

        void OnApplicationQuit()
        {
            RecordManager.RecordData.offLineTime = DateTime.Now.ToBinary();
            Singleton<RecordManager>.Instance.Save();
        }

        private void OnApplicationPause(bool isPause)
        {
            // Only the pause transition writes a stamp; resuming with isPause false leaves the
            // saved value as it was.
            if (isPause)
            {
                RecordManager.RecordData.offLineTime = DateTime.Now.ToBinary();
                Singleton<RecordManager>.Instance.Save();
            }
        }

        public int GetOfflineTimeToInt(TimeType type = TimeType.Minute)
        {
            var curTime = DateTime.Now;
            var previousTimeBinary = RecordManager.RecordData.offLineTime;
            var previousTime = DateTime.FromBinary(previousTimeBinary);
            // A zero stamp means nothing has been saved yet; treating it as now gives 0 instead of
            // the time elapsed since DateTime.MinValue.
            if (previousTimeBinary == 0)
            {
                previousTime = DateTime.Now;
            }
            var sub = curTime.Subtract(previousTime);
            // The cast truncates toward zero: 90 seconds gives TotalMinutes 1.5, which returns 1.
            // A device clock set earlier than the stamp gives a negative value.
            switch (type)
            {
                case TimeType.Hour:
                    return (int)sub.TotalHours;
                case TimeType.Minute:
                    return (int)sub.TotalMinutes;
                case TimeType.Second:
                    return (int)sub.TotalSeconds;
                default:
                    return (int)sub.TotalMinutes;
            }
        }
        
        public double GetOfflineTimeToDouble(TimeType type = TimeType.Minute)
        {
            var curTime = DateTime.Now;
            // When the key is missing, the default is the current time, so the result is 0.
            var previousTime = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("LastTime", curTime.ToBinary().ToString())));
            var sub = curTime.Subtract(previousTime);
            switch (type)
            {
                case TimeType.Hour:
                    return sub.TotalHours;
                case TimeType.Minute:
                    return sub.TotalMinutes;
                case TimeType.Second:
                    return sub.TotalSeconds;
                default:
                    return sub.TotalMinutes;
            }
        }
    }
}
