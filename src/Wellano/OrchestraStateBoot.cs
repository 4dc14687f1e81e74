/*
 * Boot state of the orchestra. On entry it registers the screen and curtain construction use
 * cases, loads the settings asset and every Composition asset from Resources, and shows the splash
 * image. On exit it runs both constructions and then removes those use cases, so they exist only
 * during boot.
 */
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// 起動直後の <see cref="Orchestra"/> を表します.
    /// </summary>
    public class OrchestraStateBoot : UnitState<Orchestra>
    {
        /// <inheritdoc/>
        public override void Enter()
        {
            domain.Add(() => new UConstructScreen());
            domain.Add(() => new UConstructCurtain());

            // LoadSettings must run before SetTemporarySplash, which reads the splash sprite from
            // the loaded settings.
            LoadSettings();
            LoadCompositions();
            SetTemporarySplash();
        }

        /// <inheritdoc/>
        public override void Exit()
        {
            domain.Get<UConstructScreen>().SetActualResolution();
            domain.Get<UConstructCurtain>().Construct();
            domain.Remove<UConstructScreen>();
            domain.Remove<UConstructCurtain>();
        }

        /// <summary>
        /// 設定をロードします.
        /// </summary>
        private void LoadSettings()
        {
            domain.orchestraSettings = Resources.Load<OrchestraSettings>(CoreDef.PATH_RESOURCES_ORCHESTRA_SETTINGS);
        }

        /// <summary>
        /// Pre カンプをロードします.
        /// </summary>
        private void LoadCompositions()
        {
            foreach (Composition composition in Resources.LoadAll(CoreDef.PATH_RESOURCES_COMPOSITIONS_ROOT, typeof(Composition)))
            {
                // The asset name becomes the key that UConductor looks compositions up by. Two
                // assets with the same name make Dictionary.Add throw.
                domain.compositionDict.Add(composition.name, composition);
            }
        }

        /// <summary>
        /// スプラッシュを最初から起動スプラッシュにします.
        /// </summary>
        private void SetTemporarySplash()
        {
            domain.Behaviour.imageSplash.enabled = true;
            domain.Behaviour.imageSplash.sprite = domain.orchestraSettings.spriteSplash;
        }
    }
}
