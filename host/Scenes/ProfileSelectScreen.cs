// Scene ProfileSelectScreen: three save slots showing their names, a delete button each, and the ARE_YOU_SURE panel.
using UnityEngine;
using static Host.Build;

namespace Host
{
	[Scene("ProfileSelectScreen")]
	public static class ProfileSelectScreenBuilder
	{
		public static void Build()
		{
			GameObject root = UIRoot("UI Root");
			ProfileSelectScreen screen = Obj<ProfileSelectScreen>("ProfileSelectScreen", root);
			screen.mSlotLabels = new UILabel[3];
			for (int i = 0; i < 3; i++)
			{
				// The loop copies i into slot so that each lambda captures its own value. A C#
				// for-loop variable is shared by all iterations, so capturing i would give every
				// button 3 once the loop ends.
				int slot = i;
				// The slots sit at x = 300 * i - 300, which is -300, 0 and 300, with their name
				// labels at y 100. Each delete button sits below its slot at y -50 and passes the
				// same slot index.
				screen.mSlotLabels[i] = Obj<UILabel>("SlotName" + i, Button("Slot" + i, root, () => screen.SlotClicked(slot)).At(300 * i - 300, 100).gameObject);
				Label("DeleteLabel" + i, Button("Delete" + i, root, () => screen.DeleteClicked(slot)).At(300 * i - 300, -50).gameObject, LocalizableText.DELETE_GAME);
			}
			// The confirm panel holds the question, with Yes at x -150 and No at x 150.
			screen.mConfirmPanel = Obj("ConfirmPanel", root);
			Label("AreYouSure", screen.mConfirmPanel, LocalizableText.ARE_YOU_SURE);
			Label("YesLabel", Button("YesButton", screen.mConfirmPanel, screen.YesClicked).At(-150, -250).gameObject, LocalizableText.YES);
			Label("NoLabel", Button("NoButton", screen.mConfirmPanel, screen.NoClicked).At(150, -250).gameObject, LocalizableText.NO);
		}
	}
}
