/*
 * Shows a waiting message on its own canvas. Awake starts it hidden, Enable shows it with text,
 * and Disable hides it and clears the text.
 */
using TMPro;
using UnityEngine;

namespace Wellano
{
	public class WaitingFor : MonoBehaviour
	{
		[SerializeField]
		private Canvas canvas;
		[SerializeField]
		private TextMeshProUGUI textWaitingFor;

		void Awake()
		{
			Disable();
		}

		public void Enable(string strWaitingFor)
		{
			canvas.enabled = true;
			textWaitingFor.SetText(strWaitingFor);
		}

		public void Disable()
		{
			canvas.enabled = false;
			textWaitingFor.SetText(string.Empty);
		}
	}
}
