/*
 * Piece layer of the lifecycle chain, where sealed semi-singleton hooks pass to Piece hooks. The
 * public Ready stands apart from the automatic lifecycle: it only forwards to ReadyPiece and does
 * not change CurrentBehaviourState.
 */
using System.Collections;

namespace Wellano
{
	public abstract class PieceBehaviour<T0, T1> : SemiSingletonBehaviour<T0, T1>, IPieceBehaviour
		where T0 : IPieceBehaviour
		where T1 : IPieceDomain
	{
		protected sealed override void AwakeSemiSingleton()
		{
			AwakePiece();
		}

		protected sealed override IEnumerator WarmUpSemiSingleton()
		{
			yield return WarmUpPiece();
		}

		protected sealed override void StartSemiSingleton()
		{
			StartPiece();
		}

		/// <summary>
		/// Piece の Ready 状態への遷移を指示する.
		/// </summary>
		public void Ready()
		{
			ReadyPiece();
		}

		protected sealed override void OnDestroySemiSingleton()
		{
			OnDestroyPiece();
		}

		protected abstract void AwakePiece();

		protected abstract IEnumerator WarmUpPiece();

		protected abstract void StartPiece();

		protected abstract void ReadyPiece();

		protected abstract void OnDestroyPiece();
	}
}
