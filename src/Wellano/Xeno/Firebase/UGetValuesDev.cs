/*
 * Reads values directly from the domain's defaultDict; a missing key throws KeyNotFoundException.
 * Convert.ToInt64 turns, for example, an int 5 or the string "5" into 5L.
 */
namespace Wellano.Xeno.Firebase {

    public class UGetValuesDev : UGetValues {
        public override long GetLongValue(string key) {
            return System.Convert.ToInt64(domain.defaultDict[key]);
        }

        public override string GetStringValue(string key) {
            return domain.defaultDict[key].ToString();
        }
    }
}
