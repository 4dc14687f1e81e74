/*
 * Abstract use case for reading remote config values by key, as a long or as a string.
 */
namespace Wellano.Xeno.Firebase {
    public abstract class UGetValues : UnitUseCase<RemoteConfig>{
        public abstract long GetLongValue(string key);
        public abstract string GetStringValue(string key);
    }
}
