// Scene LoadingScene: every scene change passes here; LoadingScreen loads PawPatrol_Globals.LEVEL_TO_LOAD.
using UnityEngine;
using static Host.Build;

namespace Host
{
	[Scene("LoadingScene")]
	public static class LoadingSceneBuilder
	{
		public static void Build()
		{
			LoadingScreen s = Obj<LoadingScreen>("LoadingScreen");
			s.mLoadingLabel = Obj<UILabel>("LoadingLabel", s.gameObject);
			s.mPawPatrolBadge = Obj("PawPatrolBadge", s.gameObject);
		}
	}
}
