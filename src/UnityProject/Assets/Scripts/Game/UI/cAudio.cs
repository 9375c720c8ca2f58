using UnityEngine;

// Sounds and music, over the AudioSources of pAudioReferences (the permanent "AudioReferences" object):
// sounds play when the player has them on, the music follows the table, the quest scene and the slot machine.
public static class cAudio
{
	public enum Sound
	{
		applause, bonusSpawn, cannonShot, CannonCoinShoot, cellReveal, coinBuyComplete, coinCollect, coinDropLong,
		coinDropShort, coinRegen, coinShield, cometCoin, dropBox, fireWork, hyperDozer, InstantKarmaClose,
		InstantKarmaOpen, islandOpen, jungleDoorClose, jungleDoorOpen, jungleFence, karmaCoin, karmaCollect, karmaUp,
		levelUp, limiterBuzz, megaDozer, monkeyDrum, portalSpark, preDrop, prizeBarFull, prizeDrop, questUnlock,
		slotWinHigh, specialAppear, stopSpinSlot, tornado, tutorialProgress, upgradeComplete, upgradeStarted,
	}

	public const int SoundCount = (int)Sound.upgradeStarted + 1;

	public static pAudioReferences references;
	private static bool questScene;
	private static bool slotScene;

	public static void Initialize()
	{
		references = GameObject.Find( "AudioReferences" ).GetComponent<pAudioReferences>();
	}

	public static void PlaySound( Sound sound )
	{
		if ( references == null || !cMasterPrefs.Instance.AfxSoundOn ) return;
		AudioSource source = references.sounds[(int)sound];
		if ( source != null ) source.Play();
	}

	/// <summary>The table's music plays while music is on and no other scene has its own.</summary>
	public static void UpdateMusic()
	{
		if ( references == null ) return;
		bool on = cMasterPrefs.Instance.MusicOn;
		Set( references.music, on && !questScene && !slotScene );
		Set( references.questMusic, on && questScene );
		Set( references.slotMusic, on && slotScene );
	}

	public static void UpdateMusicOnQuestScene( bool inQuest )
	{
		questScene = inQuest;
		UpdateMusic();
	}

	public static void UpdateMusicVolumeSlotScene( bool inSlot )
	{
		slotScene = inSlot;
		UpdateMusic();
	}

	private static void Set( AudioSource source, bool playing )
	{
		if ( source == null || source.isPlaying == playing ) return;
		if ( playing ) source.Play(); else source.Stop();
	}
}
