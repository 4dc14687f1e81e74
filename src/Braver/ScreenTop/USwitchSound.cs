/*
 * Toggles the sound mute through Furin's UMute and then updates the top screen's sound icon to
 * match. ChangeSoundSprite is public, so it can also be called on its own to sync the icon with
 * the current mute state.
 */
using UnityEngine;
using Wellano;
using Wellano.Mies;
using Wellano.Furin;

namespace Braver.ScreenTop {
	public class USwitchSound: UnitUseCase<ScreenTop> {
		//====================================================================================================
		// 関数: SwitchSound
		//====================================================================================================
		public void SwitchSound() {
			// ミュート on/off を入れ替える
			UMute iMute = Core.Get<Furin>().Get<UMute>();
			// The new value is the negation of IsMute read just before, so each call flips the
			// state once.
			iMute.Mute( !iMute.IsMute );

			// ミュートの状態に合わせて画像を差し替える
			ChangeSoundSprite();
		}

		//====================================================================================================
		// 関数: ChangeSoundSprite
		//====================================================================================================
		public void ChangeSoundSprite() {
			ScreenTopBehaviour behaviour = domain.Behaviour;

			// ミュート on/off に合わせて画像を差し替える
			if ( Core.Get<Furin>().Get<UMute>().IsMute ) {
				// spriteSounds[0] is shown while muted and spriteSounds[1] while unmuted, so the
				// array needs at least two entries.
				behaviour.imageSound.sprite = behaviour.spriteSounds[ 0 ];
			} else {
				behaviour.imageSound.sprite = behaviour.spriteSounds[ 1 ];
			}
		}
	}
}
