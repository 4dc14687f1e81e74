/*
 * Sends analytics events through FirebaseAnalytics. Parameters added with AddParameter accumulate
 * until the next Send. Send logs them with the event, or logs the event alone when there are none,
 * and then clears the list so parameters never carry over to a later event.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;

namespace Wellano.Xeno.Firebase {

    public class USendEventFirebase : USendEvent {
        public List<Parameter> parameterList = new List<Parameter>();

        public override USendEvent AddParameter(string parameterType, string itemName) {
            parameterList.Add(new Parameter(parameterType, itemName));
            return this;
        }

        public override void Send(string eventName) {
            if (parameterList.Count > 0) {
                FirebaseAnalytics.LogEvent(eventName, parameterList.ToArray());
            } else {
                FirebaseAnalytics.LogEvent(eventName);
            }
            parameterList.Clear();
        }

        public override void SetUserProperty(string key, string value) {
            FirebaseAnalytics.SetUserProperty(key, value);
        }
    }
}
