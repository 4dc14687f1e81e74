/*
 * Abstract use case for setting up remote config: chainable AddDefault calls, then
 * CompleteSetDefaults, then RequestFetchAsync, whose yield instruction a coroutine can wait on.
 */
using Wellano;
using UnityEngine;

namespace Wellano.Xeno.Firebase {
    public abstract class UConstruct : UnitUseCase<RemoteConfig> {
        public abstract UConstruct AddDefault(string key, object value);
        public abstract void CompleteSetDefaults();
        public abstract CustomYieldInstruction RequestFetchAsync();
    }
}
