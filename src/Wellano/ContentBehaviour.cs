/*
 * Adds the Content layer on top of PieceBehaviour. Each sealed Piece hook passes straight to a
 * matching Content hook, so subclasses implement the Content hooks and can't override the Piece
 * ones. Because the warm-up yields the inner enumerator, the piece's warm-up waits for it to
 * finish.
 */
using System.Collections;

namespace Wellano
{
	public abstract class ContentBehaviour<T0, T1> : PieceBehaviour<T0, T1>
		where T0 : IPieceBehaviour
		where T1 : IPieceDomain
	{
		protected sealed override void AwakePiece()
		{
			AwakeContent();
		}

		protected sealed override IEnumerator WarmUpPiece()
		{
			yield return WarmUpContent();
		}

		protected sealed override void StartPiece()
		{
			StartContent();
		}

		protected sealed override void ReadyPiece()
		{
			ReadyContent();
		}

		protected sealed override void OnDestroyPiece()
		{
			OnDestroyContent();
		}

		protected abstract void AwakeContent();

		protected abstract IEnumerator WarmUpContent();

		protected abstract void StartContent();

		protected abstract void ReadyContent();

		protected abstract void OnDestroyContent();
	}
}
