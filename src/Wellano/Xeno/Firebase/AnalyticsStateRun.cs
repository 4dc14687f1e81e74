/*
 * Run state that registers the Firebase event sender, logs the login event and sets the "language"
 * user property to the system language's enum name, for example "English". Exit removes the
 * sender.
 */
using Firebase.Analytics;
using UnityEngine;

namespace Wellano.Xeno.Firebase {

    public class AnalyticsStateRun : UnitState<Analytics> {
        public override void Enter() {
            domain.Add<USendEvent>(() => new USendEventFirebase());
            domain.Get<USendEvent>().Send(FirebaseAnalytics.EventLogin);
            domain.Get<USendEvent>().SetUserProperty("language", Application.systemLanguage.ToString());
        }

        public override void Exit() {
            domain.Remove<USendEvent>();
        }
    }

}
