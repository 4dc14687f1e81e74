/*
 * Implements UConstruct without a remote service. Defaults go into the domain's defaultDict, and a
 * fetch counts as complete once a coroutine sets isCompleteFetch 0.1 seconds after it starts.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Firebase {

    public class UConstructDev : UConstruct {
        public bool isCompleteFetch;

        public override UConstruct AddDefault(string key, object value) {
            // Dictionary.Add throws ArgumentException on a duplicate key, so each key can be added
            // only once.
            domain.defaultDict.Add(key, value);
            return this;
        }

        public override void CompleteSetDefaults() {
        }

        public override CustomYieldInstruction RequestFetchAsync() {
            Core.StartCoroutine(() => WaitFetch());
            return new WaitUntil(() => {
                return isCompleteFetch;
            });
        }

        private IEnumerator WaitFetch() {
            isCompleteFetch = false;
            yield return new WaitForSeconds(0.1f);
            isCompleteFetch = true;
        }
    }
}
