using UnityEngine;
using strange.extensions.signal.impl;

namespace Objects
{
	/// <summary>
	/// Turns an animation's events into signals: its clips call AniTrigger at their key moment and
	/// AniComplete at their end.
	/// </summary>
	public class GenericAnimationComplete : MonoBehaviour
	{
		public Signal aniTriggerSignal = new Signal();
		public Signal aniCompleteSignal = new Signal();

		#region animation event listeners

		public void AniTrigger()
		{
			aniTriggerSignal.Dispatch();
		}

		public void AniComplete()
		{
			aniCompleteSignal.Dispatch();
		}

		#endregion
	}
}
