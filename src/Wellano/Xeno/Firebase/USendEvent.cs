/*
 * Abstract analytics sender: subclasses supply AddParameter, Send and SetUserProperty, and the
 * base class adds once-only and once-per-period sending. Both record the last send time in
 * PlayerPrefs under the MD5 hash of the event name, so they share one record per event.
 */
using Wellano.Aegis;
using System;

namespace Wellano.Xeno.Firebase {

    public abstract class USendEvent : UnitUseCase<Analytics> {
        public abstract USendEvent AddParameter(string parameterType, string itemName);
        public abstract void Send(string eventName);
        public abstract void SetUserProperty(string key, string value);

        public virtual void SendOnce(string eventName) {
            SendOnce(eventName, DateTime.UtcNow);
        }

        /// <summary>
        /// If the key exists, nothing happens. Otherwise the time is attached as the "time"
        /// parameter, the event is sent, and the same string is saved so later calls skip it.
        /// ToString here and DateTime.Parse later both use the current culture.
        /// </summary>
        public virtual void SendOnce(string eventName, DateTime dateTime) {
            var hashKey = Hash.ComputeMD5(eventName);
            if (UnityEngine.PlayerPrefs.HasKey(hashKey)) {
                return;
            }

            var value = dateTime.ToString();
            AddParameter("time", value);
            Send(eventName);
            UnityEngine.PlayerPrefs.SetString(hashKey, value);
            UnityEngine.PlayerPrefs.Save();
        }

        /// <summary>
        /// When a record exists, the stored time is parsed and compared with now. For example, with
        /// PeriodType.Day and period 7, a result of 6 does nothing, while 7 or more deletes the key
        /// so SendOnce sends again and records the current time.
        /// </summary>
        public virtual void SendOncePerPeriod(string eventName, PeriodType periodType, int period) {
            var hashKey = Hash.ComputeMD5(eventName);
            if (UnityEngine.PlayerPrefs.HasKey(hashKey)) {
                var currentDate = DateTime.UtcNow;
                var postDate = DateTime.Parse(UnityEngine.PlayerPrefs.GetString(hashKey));
                var dormantPeriod = FirebaseDef.CalcDormantPeriod(currentDate, postDate, periodType);
                if (dormantPeriod >= period) {
                    UnityEngine.PlayerPrefs.DeleteKey(hashKey);
                    SendOnce(eventName, currentDate);
                }
            } else {
                SendOnce(eventName, DateTime.UtcNow);
            }
        }
    }
}
