/*
 * Inspector-set fields for BadgesContainer: the levelIndex that selects badge sounds, the four
 * award buttons, twelve badge buttons and the shared sound player.
 */
using UnityEngine;

public partial class BadgesContainer : MonoBehaviour
{
	public int levelIndex;
	public UIButton awardNone;
	public UIButton awardBronze;
	public UIButton awardSilver;
	public UIButton awardGold;
	public UIButton badge1Off;
	public UIButton badge1On;
	public UIButton badge2Off;
	public UIButton badge2On;
	public UIButton badge3Off;
	public UIButton badge3On;
	public UIButton badge4Off;
	public UIButton badge4On;
	public UIButton badge5Off;
	public UIButton badge5On;
	public UIButton badge6Off;
	public UIButton badge6On;
	public PawPatrol_SoundFXPlayer mSoundFXPlayer;
}
