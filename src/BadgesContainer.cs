/*
 * Plays a spoken sound effect whenever one of the award or badge buttons on this panel is tapped.
 * Start first prepares the shared mSoundFXPlayer. LoadSounds then registers every clip under a
 * string key, and after that one handler is attached to each button. Each award handler plays one
 * fixed key. Each of the six badges has an Off button and an On button, and their handlers pick
 * one of four keys by levelIndex; the On handler uses the EARNED key for the same level. A handler
 * and its clip are tied together only by that key string, so a key renamed in LoadSounds must be
 * renamed in the handler that plays it.
 */
using UnityEngine;

public partial class BadgesContainer : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
		// init runs before LoadSounds, and both run before any handler is attached. A click can
		// only reach a handler once it is attached, so by then every key it plays has already been
		// passed to LoadAudioClipLocalizable.
		mSoundFXPlayer.init ( );
		LoadSounds ( );

		//Paw Patrol Button Events
		if(awardNone != null)
		{
			// Only awardNone is tested, and that one test covers all four award buttons. A panel
			// without awardNone gets no award handlers, even if awardBronze, awardSilver and
			// awardGold are set.
			awardNone.onClick.Add(new EventDelegate(AwardNoneClick));
			awardBronze.onClick.Add(new EventDelegate(AwardBronzeClick));
			awardSilver.onClick.Add(new EventDelegate(AwardSilverClick));
			awardGold.onClick.Add(new EventDelegate(AwardGoldClick));
		}

		// The badge buttons are attached with no null check, so all twelve badge fields are
		// expected to be set. Nothing here decides which button of an Off/On pair is shown; this
		// code only gives each one its own handler.
		badge1Off.onClick.Add(new EventDelegate(Badge1OffClick));
		badge1On.onClick.Add(new EventDelegate(Badge1OnClick));

		badge2Off.onClick.Add(new EventDelegate(Badge2OffClick));
		badge2On.onClick.Add(new EventDelegate(Badge2OnClick));
		
		badge3Off.onClick.Add(new EventDelegate(Badge3OffClick));
		badge3On.onClick.Add(new EventDelegate(Badge3OnClick));

		badge4Off.onClick.Add(new EventDelegate(Badge4OffClick));
		badge4On.onClick.Add(new EventDelegate(Badge4OnClick));
		
		badge5Off.onClick.Add(new EventDelegate(Badge5OffClick));
		badge5On.onClick.Add(new EventDelegate(Badge5OnClick));
		
		badge6Off.onClick.Add(new EventDelegate(Badge6OffClick));
		badge6On.onClick.Add(new EventDelegate(Badge6OnClick));
	}

	// Award Buttons

	void AwardNoneClick()
	{
		// The award handlers ignore levelIndex, so the same four RYDER_MISSIONSELECT_ keys play on
		// every level.
		mSoundFXPlayer.PlaySoundFX( "RYDER_MISSIONSELECT_COLLECTTREATS" );
	}
	void AwardBronzeClick()
	{
		mSoundFXPlayer.PlaySoundFX( "RYDER_MISSIONSELECT_BRONZE" );
	}
	void AwardSilverClick()
	{
		mSoundFXPlayer.PlaySoundFX( "RYDER_MISSIONSELECT_SILVER" );
	}
	void AwardGoldClick()
	{
		mSoundFXPlayer.PlaySoundFX( "RYDER_MISSIONSELECT_GOLD" );
	}



// BADGE 1

	void Badge1OffClick()
	{
		// levelIndex chooses one of four keys. Any value outside 0 to 3, negatives included,
		// matches no branch, and the tap plays nothing. For example, levelIndex 1 plays
		// MISSIONSELECT_RUBBLEBADGE.
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_ROCKYBADGE" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_RUBBLEBADGE" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_CHASEBADGE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_CHASE2BADGE" );
		}
	}
	void Badge1OnClick()
	{
		// Uses the same levelIndex branches as Badge1OffClick, with the EARNED key for each level.
		// When a level is added, the Off handler and the On handler of a badge need matching
		// branches, or one of the pair goes silent on that level.
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDROCKYBADGE" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDRUBBLEBADGE" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDCHASEBADGE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDCHASE2BADGE" );
		}
	}

// BADGE 2
	void Badge2OffClick()
	{
		// Badge 2 keys do not follow a BADGE naming pattern. Level 2 plays MISSIONSELECT_KATIE_B,
		// which LoadSounds maps to a file whose name ends in _ALT.
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_TAPMARSHALL" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_MARSHALLSLED" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_KATIE_B" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_ROBODOG" );
		}
	}
	/// <summary>
	/// An On key is not always the Off key with EARNED inserted. Level 0 here pairs
	/// MISSIONSELECT_TAPMARSHALL with MISSIONSELECT_EARNEDMARSHALL, and level 2 pairs
	/// MISSIONSELECT_KATIE_B with MISSIONSELECT_EARNEDKATIE.
	/// </summary>
	void Badge2OnClick()
	{
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDMARSHALL" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDMARSHALLSLED" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDKATIE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDROBODOG" );
		}
	}

// BADGE 3
	void Badge3OffClick()
	{
		// Level 2 of this badge plays MISSIONSELECT_MARSHALLBADGE. This is a different key from
		// MISSIONSELECT_MARSHALL2BADGE, which badge 4 plays on level 3.
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_ZUMABADGE" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_SKYEBADGE" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_MARSHALLBADGE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EVERESTBADGE" );
		}
	}
	/// <summary>
	/// Level 3 plays MISSIONSELECT_EARNEDEVERESTBADGE, loaded from the /Downtown/ folder like every
	/// other level 3 clip.
	/// </summary>
	void Badge3OnClick()
	{
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDZUMABADGE" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDSKYEBADGE" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDMARSHALLBADGE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDEVERESTBADGE" );
		}
	}

// BADGE 4
	void Badge4OffClick()
	{
		// Example: with levelIndex 2, a tap on badge4Off plays MISSIONSELECT_GARBIE, which
		// LoadSounds registered from /Ryder/ryder_missionselect_garbie. With levelIndex 3, the
		// same tap plays MISSIONSELECT_MARSHALL2BADGE, which comes from the /Downtown/ folder.
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_WALLY" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_MAYOR" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_GARBIE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_MARSHALL2BADGE" );
		}
	}
	/// <summary>
	/// The EARNED keys for this badge follow the Off keys exactly, with EARNED after
	/// MISSIONSELECT_.
	/// </summary>
	void Badge4OnClick()
	{
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDWALLY" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDMAYOR" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDGARBIE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDMARSHALL2BADGE" );
		}
	}

// BADGE 5
	void Badge5OffClick()
	{
		// Level 1 plays MISSIONSELECT_CHICKALETTASKIS, and level 3 plays MISSIONSELECT_CALI, whose
		// file under /Downtown/ is named ryder_missionselect_cali.
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_TURTLES" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_CHICKALETTASKIS" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_TRAINHORN" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_CALI" );
		}
	}
	/// <summary>
	/// The level 3 key MISSIONSELECT_EARNEDCALI maps to a file named caliearned, with the word
	/// earned at the end instead of the start.
	/// </summary>
	void Badge5OnClick()
	{
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDTURTLES" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDCHICKALETTASKIS" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDTRAINHORN" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDCALI" );
		}
	}

// BADGE 6
	void Badge6OffClick()
	{
		// Level 3 plays MISSIONSELECT_RUBBLE2BADGE. It is kept apart from
		// MISSIONSELECT_RUBBLEBADGE, which badge 1 plays on level 1.
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_TURBOTHAT" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_SNOWMONSTER" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_BOOGIE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_RUBBLE2BADGE" );
		}
	}
	/// <summary>
	/// The last badge pair. A seventh badge would need two new fields in the companion field list,
	/// two registrations in Start, two handlers and eight LoadSounds entries.
	/// </summary>
	void Badge6OnClick()
	{
		if( levelIndex == 0 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDTURBOTHAT" );
		}
		else if( levelIndex == 1 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDSNOWMONSTER" );
		}
		else if( levelIndex == 2 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDBOOGIE" );
		}
		else if( levelIndex == 3 )
		{
			mSoundFXPlayer.PlaySoundFX( "MISSIONSELECT_EARNEDRUBBLE2BADGE" );
		}
	}

	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// Registers 52 clips: 48 badge keys (six badges, four levels, Off and On) and the four award
	/// keys. Every call passes the same 0.5f third argument.
	/// </summary>
	void LoadSounds()
	{
		// The first argument is the lookup key that the handlers pass to PlaySoundFX, and the
		// second is the file path. Key and file name may differ, as with MISSIONSELECT_KATIE_B, so
		// moving a file only changes the second argument.
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_RUBBLEBADGE", "/Ryder/ryder_missionselect_rubblebadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDRUBBLEBADGE", "/Ryder/ryder_missionselect_earnedrubblebadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_SKYEBADGE", "/Ryder/ryder_missionselect_skyebadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDSKYEBADGE", "/Ryder/ryder_missionselect_earnedskyebadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_ZUMABADGE", "/Ryder/ryder_missionselect_zumabadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDZUMABADGE", "/Ryder/ryder_missionselect_earnedzumabadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_ROCKYBADGE", "/Ryder/ryder_missionselect_rockybadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDROCKYBADGE", "/Ryder/ryder_missionselect_earnedrockybadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_MARSHALLBADGE", "/Ryder/ryder_missionselect_marshallbadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDMARSHALLBADGE", "/Ryder/ryder_missionselect_earnedmarshallbadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_CHASEBADGE", "/Ryder/ryder_missionselect_chasebadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDCHASEBADGE", "/Ryder/ryder_missionselect_earnedchasebadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_SNOWMONSTER", "/Ryder/ryder_missionselect_snowmonster", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDSNOWMONSTER", "/Ryder/ryder_missionselect_earnedsnowmonster", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_MARSHALLSLED", "/Ryder/ryder_missionselect_marshallsled", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDMARSHALLSLED", "/Ryder/ryder_missionselect_earnedmarshallsled", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_CHICKALETTASKIS", "/Ryder/ryder_missionselect_chickalettaskis", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDCHICKALETTASKIS", "/Ryder/ryder_missionselect_earnedchickalettaskis", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_MAYOR", "/Ryder/ryder_missionselect_mayor", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDMAYOR", "/Ryder/ryder_missionselect_earnedmayor", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_WALLY", "/Ryder/ryder_missionselect_wally", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDWALLY", "/Ryder/ryder_missionselect_earnedwally", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_TURTLES", "/Ryder/ryder_missionselect_turtles", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDTURTLES", "/Ryder/ryder_missionselect_earnedturtles", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_TURBOTHAT", "/Ryder/ryder_missionselect_turbothat", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDTURBOTHAT", "/Ryder/ryder_missionselect_earnedturbothat", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_TAPMARSHALL", "/Ryder/ryder_missionselect_tapmarshall", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDMARSHALL", "/Ryder/ryder_missionselect_earnedmarshall", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_TRAINHORN", "/Ryder/ryder_missionselect_trainhorn", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDTRAINHORN", "/Ryder/ryder_missionselect_earnedtrainhorn", 0.5f );
		// The key keeps the _B suffix while the file ends in _ALT. Badge2OffClick uses the key
		// spelling.
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_KATIE_B", "/Ryder/ryder_missionselect_katie_ALT", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDKATIE", "/Ryder/ryder_missionselect_earnedkatie", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_GARBIE", "/Ryder/ryder_missionselect_garbie", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDGARBIE", "/Ryder/ryder_missionselect_earnedgarbie", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_BOOGIE", "/Ryder/ryder_missionselect_boogie", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDBOOGIE", "/Ryder/ryder_missionselect_earnedboogie", 0.5f );
		// From here on, every level 3 key of all six badges, Off and On, loads from /Downtown/.
		// All keys for levels 0 to 2 and the award keys above and below load from /Ryder/.
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_CALI", "/Downtown/ryder_missionselect_cali", 0.5f ); 
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDCALI", "/Downtown/ryder_missionselect_caliearned", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_CHASE2BADGE", "/Downtown/ryder_missionselect_chasebadge2", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDCHASE2BADGE", "/Downtown/ryder_missionselect_earned_chasebadge2", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_MARSHALL2BADGE", "/Downtown/ryder_missionselect_marshallbadge2", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDMARSHALL2BADGE", "/Downtown/ryder_missionselect_marshallbadge2_earned", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_ROBODOG", "/Downtown/ryder_missionselect_robodog", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDROBODOG", "/Downtown/ryder_missionselect_robodog_earned", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_RUBBLE2BADGE", "/Downtown/ryder_missionselect_rubblebadge2", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDRUBBLE2BADGE", "/Downtown/ryder_missionselect_rubblebadge2_earned", 0.5f );
		// Everest is the level 3 key of badge 3. It appears last in this group, but the order of
		// registration does not change which handler plays it.
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EVERESTBADGE", "/Downtown/ryder_missionselect_everestbadge", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "MISSIONSELECT_EARNEDEVERESTBADGE", "/Downtown/ryder_missionselect_earned_everestbadge", 0.5f );
		// Only the four award keys carry the RYDER_ prefix. AwardNoneClick through AwardGoldClick
		// use these exact strings.
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_MISSIONSELECT_COLLECTTREATS", "/Ryder/ryder_missionselect_collecttreats", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_MISSIONSELECT_BRONZE", "/Ryder/ryder_missionselect_bronze", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_MISSIONSELECT_SILVER", "/Ryder/ryder_missionselect_silver", 0.5f );
		mSoundFXPlayer.LoadAudioClipLocalizable( "RYDER_MISSIONSELECT_GOLD", "/Ryder/ryder_missionselect_gold", 0.5f );
	}

}
