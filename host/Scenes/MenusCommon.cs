// Parts shared by the menus' scene builders (MissionSelectScreen, LevelComplete).
using System.Linq;
using UnityEngine;
using static Host.Build;

namespace Host
{
	public static class MenusCommon
	{
		/// <summary>A mission's awards (a page of the drawer, the view on the results): the medal buttons (NONE..GOLD) and
		/// six badges, each an off and an on button, shared by AwardsPanelLevel (what shows) and BadgesContainer (what a
		/// tap says). The medals lie on one spot and each badge's off and on buttons on one, so only the shown one is tapped.</summary>
		public static UIWidget AwardsView(string aName, GameObject aParent, PawPatrol_Globals.SelectedLevel aLevel, int aIndex, PawPatrol_SoundFXPlayer aVoice)
		{
			UIWidget v = Obj<UIWidget>(aName, aParent);
			AwardsPanelLevel l = v.gameObject.AddComponent<AwardsPanelLevel>();
			BadgesContainer b = v.gameObject.AddComponent<BadgesContainer>();
			l.mLevelType = aLevel;
			b.levelIndex = aIndex;
			b.mSoundFXPlayer = aVoice;
			b.awardNone = Button("AwardNone", v.gameObject).At(-350, 0);
			b.awardBronze = Button("AwardBronze", v.gameObject).At(-350, 0);
			b.awardSilver = Button("AwardSilver", v.gameObject).At(-350, 0);
			b.awardGold = Button("AwardGold", v.gameObject).At(-350, 0);
			l.mBoneMedalSprites = new[] { b.awardNone, b.awardBronze, b.awardSilver, b.awardGold }.Select(x => x.GetComponent<UISprite>()).ToArray();
			l.mBadgesOff = new UISprite[6];
			l.mBadgesOn = new UISprite[6];
			for (int i = 0; i < 6; i++)
				foreach (string state in new[] { "Off", "On" })
				{
					UIButton badge = Button("Badge" + (i + 1) + state, v.gameObject).At(110 * i - 200, 0);
					typeof(BadgesContainer).GetField("badge" + (i + 1) + state).SetValue(b, badge);
					(state == "Off" ? l.mBadgesOff : l.mBadgesOn)[i] = badge.GetComponent<UISprite>();
				}
			return v;
		}
	}
}
