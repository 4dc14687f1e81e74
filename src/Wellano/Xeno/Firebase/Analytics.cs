/*
 * Domain object for analytics; its states add its use cases, such as USendEvent.
 */
using UnityEngine;

namespace Wellano.Xeno.Firebase {
    public class Analytics : SemiSingletonDomain<AnalyticsBehaviour> {
        public Analytics(ISemiSingletonBehaviour behaviour) : base(behaviour) {
        }
    }

}
