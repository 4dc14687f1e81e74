/*
 * Domain object for remote config; defaultDict holds the key/value defaults that UConstructDev
 * adds and UGetValuesDev reads back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Wellano.Xeno.Firebase {
    public class RemoteConfig : SemiSingletonDomain<RemoteConfigBehaviour> {
        public Dictionary<string, object> defaultDict;

        public RemoteConfig(ISemiSingletonBehaviour behaviour)
            : base(behaviour) {
            defaultDict = new Dictionary<string, object>();
        }
    }
}
