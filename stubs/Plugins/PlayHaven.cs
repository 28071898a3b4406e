// Stand-in for the ad / cross-promotion SDK (PlayHaven): the manager type and a content requester that logs "ad: request PLACEMENT".
using UnityEngine;

namespace PlayHaven
{
	public class PlayHavenManager : MonoBehaviour { }

	public class PlayHavenContentRequester : MonoBehaviour
	{
		public string placement = "";

		public void Request() { Engine.Log("ad: request " + placement); }
	}
}
