/*
 * USendEvent implementation that discards every event, parameter and user property; the base
 * class's once-only methods still write their PlayerPrefs records.
 */
namespace Wellano.Xeno.Firebase {

    public class USendEventDev : USendEvent {
        public override USendEvent AddParameter(string parameterType, string itemName) {
            return this;
        }

        public override void Send(string eventName) {
        }

        public override void SetUserProperty(string key, string value) {
        }
    }
}
