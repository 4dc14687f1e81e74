/*
 * A rectangle ad that can be shown or hidden and reports its AdState.
 */
namespace Wellano.Xeno.Ads {
    public interface URectangle {
        AdState AdStateCurrent { get; }

        void Show();
        void Hide();
    }
}
