/*
 * Copies the transition curve, color and material from the orchestra settings onto the curtain and
 * its image. When the settings hold no curtain settings, the curtain is left as it is.
 */
using UnityEngine;
using UnityEngine.UI;
using Wellano.Mies;

namespace Wellano
{
    /// <summary>
    /// Composition の遷移の表示に使用する Curtain を構築するユースケースです.
    /// </summary>
    public class UConstructCurtain : UnitUseCase<Orchestra>
    {
        /// <summary>
        /// Curtain を構成します.
        /// </summary>
        public void Construct()
        {
            Curtain curtain = domain.Behaviour.curtain;
            CurtainSettings settings = domain.orchestraSettings.curtainSettings;

            if (settings == null)
            {
                return;
            }

            curtain.curve = settings.curve;
            curtain.imageCurtain.color = settings.colorTransition;
            curtain.imageCurtain.material = settings.materialTransition;
        }
    }
}
