/*
 * Lazily created singleton that wraps the static AudioController API for effect sounds and
 * background music, and stores the music and sound switches in PlayerPrefs. Effects are played by
 * EffectSound enum name or by a table id that AudioTable_AMFConfig resolves to a clip name, and
 * names the controller lacks a category for are registered through AddNewItem. Every BGM_Change
 * overload funnels into the string overload, which keeps the requested BGM state, group and volume
 * so the EnableBGM setter can replay them. The two lobby playlists chain their tracks through the
 * completion callbacks RandomAction and CircleAction, which call BGM_Change again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager
{
	public const int SeatBsaseId = 240000;
	public static class SoundEffectID
	{
		public const int Wild_Appear = 250006;
	}
	/// <summary>
	/// Both switches are stored as bool.ToString() text and read back with bool.Parse.
	/// </summary>
	private const string PLAYERPREFS_SETTING_MUSIC = "Setting_Music";
	private const string PLAYERPREFS_SETTING_SOUNDFX = "Setting_SoundFX";
	private static AudioManager mInstance = null;
	private bool bEnableBGM = false;
	private bool bEnableSound = false;
	/// <summary>
	/// Last volume passed to the string BGM_Change, kept even while music is off and reused when
	/// music is re-enabled.
	/// </summary>
	private float m_NowBGMvolume = 0.8f;
	private Dictionary<EffectSound, List<uint>> m_PlaySoundList = new Dictionary<EffectSound, List<uint>>();
	private uint BGMPlayerID = 0u;
	private uint AMDPlayerID = 0u;
	private GameObject WwiseGlobalObj;
	public bool AMB_NeedAction;
	private bool AMB_Action;
	private uint BankID_UI = 0u;
	private uint BankID_Play = 0u;
	private uint BankID_AMB = 0u;
	private uint BankID_VO = 0u;
	/// <summary>
	/// Holds the requested name, such as Lobby_MU_Circle, not the concrete track; stop requests
	/// never overwrite it.
	/// </summary>
	private string m_NowBGMState;
	private BGMType m_NowBGMType;
	public AMB MyNowAMBType;
	private AudioController m_AudioController;
	public PoolableReference<AudioObject> introLoopOutroAudio;
	public Action m_BGMLoadEnd;
	/// <summary>
	/// Position 1 to 3 in the circle playlist; CircleAction increments it and GetCircle wraps
	/// values above 3 back to 1.
	/// </summary>
	private int Circlenum = 1;
	private string TempAudioName = string.Empty;

	/// <summary>
	/// Runs when a random lobby track finishes and requests the playlist again, so a new track is
	/// drawn; that branch plays at 0.4 and the 0.6 only updates m_NowBGMvolume.
	/// </summary>
	public Action RandomAction = delegate
	{
		instance.BGM_Change("Lobby_MU_Random", BGMType.BGM, 0.6f, true);
	};

	/// <summary>
	/// Advances before re-requesting, so after track 3 the value becomes 4 and GetCircle restarts
	/// at track 1.
	/// </summary>
	public Action CircleAction = delegate
	{
		instance.Circlenum++;
		instance.BGM_Change("Lobby_MU_Circle", BGMType.BGM, 0.6f, true);
	};

	public string getNowBGMState => m_NowBGMState;

	public static AudioManager instance
	{
		get
		{
			// Needs a GameObject named Application that carries an AudioController.
			if (mInstance == null)
			{
				mInstance = new AudioManager();
				instance.m_AudioController = GameObject.Find("Application").GetComponent<AudioController>();
				// Must be set before EnableBGM below, because assigning true runs the setter,
				// which replays m_NowBGMState through BGM_Change.
				instance.m_NowBGMState = BGM.BGM_Stop.ToString();
				instance.m_NowBGMType = BGMType.BGM;
				instance.MyNowAMBType = AMB.AMB_Stop;
				// A missing key turns the switch on by default.
				if (PlayerPrefs.HasKey("Setting_Music"))
				{
					instance.EnableBGM = bool.Parse(PlayerPrefs.GetString("Setting_Music"));
				}
				else
				{
					instance.EnableBGM = true;
				}
				if (PlayerPrefs.HasKey("Setting_SoundFX"))
				{
					instance.EnableSound = bool.Parse(PlayerPrefs.GetString("Setting_SoundFX"));
				}
				else
				{
					instance.EnableSound = true;
				}
			}
			return mInstance;
		}
	}

	public bool EnableBGM
	{
		get
		{
			return bEnableBGM;
		}
		set
		{
			// Only a real change acts, so assigning the current value neither replays music nor
			// writes PlayerPrefs.
			if (bEnableBGM != value)
			{
				bEnableBGM = value;
				if (value)
				{
					// These three tracks match only when one was requested directly; a playlist
					// request stores Lobby_MU_Random or Lobby_MU_Circle and takes the last branch.
					if (m_NowBGMState == "Play_event_LobbyMU01" || m_NowBGMState == "Play_event_LobbyMU02" || m_NowBGMState == "Play_event_LobbyMU03")
					{
						BGM_Change(m_NowBGMState, m_NowBGMType, 0.6f);
					}
					else if (m_NowBGMState == "BGM_MGDH_List")
					{
						BGM_Change(m_NowBGMState, m_NowBGMType, 0.6f);
					}
					else
					{
						BGM_Change(m_NowBGMState, m_NowBGMType, m_NowBGMvolume);
					}
					// Restores the remembered ambient type, which AMB_Change only records.
					AMB_Change(MyNowAMBType);
				}
				else
				{
					// AMB_Change ignores AMB_Stop, so MyNowAMBType survives and can be restored
					// when music is turned back on.
					AMB_Change(AMB.AMB_Stop);
					// Each enum's BGM_Stop member becomes the string "BGM_Stop", which plays
					// BGM_Stop as music and leaves m_NowBGMState unchanged for later replay.
					switch (m_NowBGMType)
					{
					case BGMType.BGM:
						BGM_Change(BGM.BGM_Stop);
						break;
					case BGMType.Sango_BGM:
						BGM_Change(Sango_BGM.BGM_Stop);
						break;
					case BGMType.Halloween_BGM:
						BGM_Change(Halloween_BGM.BGM_Stop);
						break;
					}
				}
				PlayerPrefs.SetString("Setting_Music", bEnableBGM.ToString());
			}
		}
	}

	public bool EnableSound
	{
		get
		{
			return bEnableSound;
		}
		set
		{
			if (bEnableSound != value)
			{
				bEnableSound = value;
				PlayerPrefs.SetString("Setting_SoundFX", bEnableSound.ToString());
				// Only disabling acts. Everything playing stops except the current BGM and, while
				// a lobby playlist is active, its Play_event_LobbyMU tracks.
				if (!bEnableSound)
				{
					List<AudioObject> playingAudioObjects = AudioController.GetPlayingAudioObjects();
					for (int i = 0; i < playingAudioObjects.Count; i++)
					{
						AudioObject audioObject = playingAudioObjects[i];
						if (audioObject != null && audioObject.audioID != m_NowBGMState && !((m_NowBGMState == "Lobby_MU_Random" || m_NowBGMState == "Lobby_MU_Circle") && audioObject.audioID.StartsWith("Play_event_LobbyMU")))
						{
							audioObject.Stop();
						}
					}
				}
			}
		}
	}

	public void BGM_Init()
	{
		BGM_Change(BGM.BGM_Stop);
		AMB_Change(AMB.AMB_Stop);
	}

	/// <summary>
	/// Returns the enum value as a playing id, or 0 when nothing was played.
	/// </summary>
	public uint EffectSound_Play(EffectSound effectSound_type, bool force_play = false, float delay = 0f, float volume = 0.8f)
	{
		if (!force_play && !EnableSound)
		{
			return 0u;
		}
		string text = effectSound_type.ToString();
		// Names in this list are filtered out and return 0.
		if (text == "BGM_Stop" || text == "event_empty" || text == "None" || text == "Play_event_StopRunAll" || text == "Play_event_Uimove" || text == "Play_event_reelrunning_1_stop")
		{
			return 0u;
		}
		// This call registers the name and returns 0 without playing it.
		if (AudioController.GetCategory(text) == null)
		{
			AddNewItem(text, false, 1, volume);
			return 0u;
		}
		// gotscorenow first stops any playing gotscore.
		if (effectSound_type == EffectSound.Play_event_gotscorenow)
		{
			AudioController.Stop("Play_event_gotscore");
		}
		AudioController.Play(text, volume, delay);
		return (uint)effectSound_type;
	}

	/// <summary>
	/// Unlike the enum overload, this one registers a missing item and plays it in the same call.
	/// It returns the table id on success and 1 on a missing entry or an exception.
	/// </summary>
	public uint EffectSound_Play(int audioID, float volume = 0.8f, bool force_play = false, float delay = 0f)
	{
		try
		{
			if (!force_play && !EnableSound)
			{
				return 0u;
			}
			AudioInfo audioItemData = AudioTable_AMFConfig.instance.getAudioItemData(audioID);
			if (audioItemData == null)
			{
				Debuger.LogError("audioID : " + audioID + " is null");
				return 1u;
			}
			// Strips .ogg so the name matches the one AddNewItem registers.
			string audioName = audioItemData.getAudioName().Replace(".ogg", string.Empty);
			if (AudioController.GetCategory(audioName) == null)
			{
				AddNewItem(audioName, audioItemData.isLoop(), 1, volume);
			}
			if (audioName == "Play_event_gotscorenow")
			{
				AudioController.Stop("Play_event_gotscore");
			}
			AudioController.Play(audioName, volume, delay);
			return (uint)audioID;
		}
		catch (Exception x)
		{
			Debuger.LogError(x.Message);
			return 1u;
		}
	}

	public void EffectSound_Stop(EffectSound effectSound_type)
	{
		string text = effectSound_type.ToString();
		if (AudioController.IsPlaying(text))
		{
			AudioController.Stop(text);
		}
	}

	/// <summary>
	/// Stops only names the controller already has a category for.
	/// </summary>
	public void EffectSound_Stop(int audioID)
	{
		AudioInfo audioItemData = AudioTable_AMFConfig.instance.getAudioItemData(audioID);
		string audioName = audioItemData.getAudioName().Replace(".ogg", string.Empty);
		if (!(AudioController.GetCategory(audioName) == null))
		{
			AudioController.Stop(audioName);
		}
	}

	/// <summary>
	/// Stops every enum value from the lower bound to the higher bound inclusive, swapping reversed
	/// bounds; for example, (5, 3) stops 3, 4 and 5.
	/// </summary>
	public void EffectSound_Stop(EffectSound effectSoundStart, EffectSound effectSoundEnd)
	{
		if (effectSoundStart > effectSoundEnd)
		{
			EffectSound effectSound = effectSoundStart;
			effectSoundStart = effectSoundEnd;
			effectSoundEnd = effectSound;
		}
		while (effectSoundStart <= effectSoundEnd)
		{
			EffectSound_Stop(effectSoundStart);
			effectSoundStart++;
		}
	}

	/// <summary>
	/// Casts the uint returned by the enum EffectSound_Play back to its enum name.
	/// </summary>
	public void EffectSound_StopByPlayingID(uint playingID)
	{
		string audioName = ((EffectSound)playingID).ToString();
		AudioController.Stop(audioName);
	}

	/// <summary>
	/// Treats the value as a table id, matching what the int EffectSound_Play returns.
	/// </summary>
	public void EffectSound_StopByPlayingID(int playingID)
	{
		AudioInfo audioItemData = AudioTable_AMFConfig.instance.getAudioItemData(playingID);
		string audioName = audioItemData.getAudioName().Replace(".ogg", string.Empty);
		AudioController.Stop(audioName);
	}

	/// <summary>
	/// Records the type only; AMB_Stop is ignored, so the last ambient type is kept.
	/// </summary>
	public void AMB_Change(AMB changeType)
	{
		if (changeType != AMB.AMB_Stop)
		{
			MyNowAMBType = changeType;
		}
	}

	public void Init_AMB_Sound()
	{
		AMB_Change(AMB.AMB_Stop);
	}

	public void BGM_Change(BGM BGMState, float volume = 0.8f, bool isloop = true)
	{
		BGM_Change(BGMState.ToString(), BGMType.BGM, volume, isloop);
	}

	/// <summary>
	/// A null table entry throws, and the exception is logged, so nothing changes.
	/// </summary>
	public void BGM_Change(int audioID, float volume = 0.8f, bool isFade = true)
	{
		try
		{
			AudioInfo audioItemData = AudioTable_AMFConfig.instance.getAudioItemData(audioID);
			string audioID2 = audioItemData.getAudioName().Replace(".ogg", string.Empty);
			BGM_Change(audioID2, BGMType.BGM, volume, isFade);
		}
		catch (Exception x)
		{
			Debuger.LogError(x.Message);
		}
	}

	public void BGM_Change(Sango_BGM BGMState)
	{
		BGM_Change(BGMState.ToString(), BGMType.Sango_BGM);
	}

	public void BGM_Change(Halloween_BGM BGMState)
	{
		BGM_Change(BGMState.ToString(), BGMType.Halloween_BGM);
	}

	/// <summary>
	/// Requests other than BGM_Stop switch the group when it differs; every request records the
	/// volume, even while music is off.
	/// </summary>
	public void BGM_Change(string BGMState, BGMType type = BGMType.BGM, float volume = 0.8f, bool isFade = true)
	{
		if (BGMState != BGM.BGM_Stop.ToString() && m_NowBGMType != type)
		{
			BGM_ChangeGroup(type);
		}
		m_NowBGMvolume = volume;
		string text = BGMState;
		// Picks one of three lobby tracks at 0.4 whatever EnableBGM says. If the track is not
		// registered yet, it is only registered, so nothing plays and no chain is set.
		if (text == "Lobby_MU_Random")
		{
			text = RandomAudio();
			if (AudioController.GetCategory(text) == null)
			{
				AddNewItem(text, true, 2, 0.4f);
			}
			else
			{
				introLoopOutroAudio = new PoolableReference<AudioObject>(AudioController.PlayMusic(text, 0.4f));
				introLoopOutroAudio.Get().completelyPlayedCallBack(RandomAction);
			}
		}
		else if (text == "Lobby_MU_Circle")
		{
			// The circle playlist advances only while music is enabled.
			if (instance.EnableBGM)
			{
				text = GetCircle(Circlenum);
				if (AudioController.GetCategory(text) == null)
				{
					AddNewItem(text, true, 2, 0.6f);
				}
				else
				{
					introLoopOutroAudio = new PoolableReference<AudioObject>(AudioController.PlayMusic(text, 0.6f));
					introLoopOutroAudio.Get().completelyPlayedCallBack(CircleAction);
				}
			}
			else
			{
				introLoopOutroAudio = new PoolableReference<AudioObject>(AudioController.PlayMusic(BGM.BGM_Stop.ToString(), 1f));
			}
		}
		else if (instance.EnableBGM)
		{
			if (AudioController.GetCategory(text) == null)
			{
				// Registers and then plays in the same call, unlike the playlist branches.
				AddNewItem(text, true, 2, volume);
			}
			// Sets crossfade-out to 0.5 when fading and to 0 otherwise, so isFade false cuts the
			// previous track at once.
			m_AudioController.musicCrossFadeTime_Out = ((!isFade) ? 0f : 0.5f);
			introLoopOutroAudio = new PoolableReference<AudioObject>(AudioController.PlayMusic(text, volume));
		}
		else
		{
			// With music off, the BGM_Stop name is played as music at volume 1.
			introLoopOutroAudio = new PoolableReference<AudioObject>(AudioController.PlayMusic(BGM.BGM_Stop.ToString(), 1f));
		}
		// Runs after every request, stops included, and is not cleared here.
		if (m_BGMLoadEnd != null)
		{
			m_BGMLoadEnd();
		}
		// event_empty, sent by Close_BGM_Sound, is stored as BGM_Stop, so re-enabling music
		// replays the stop state rather than the closed track.
		if (BGMState != BGM.BGM_Stop.ToString())
		{
			if (BGMState == BGM.event_empty.ToString())
			{
				BGMState = BGM.BGM_Stop.ToString();
			}
			m_NowBGMState = BGMState;
		}
	}

	private string RandomAudio()
	{
		string empty = string.Empty;
		// The integer Range excludes its upper bound, so this yields 1, 2 or 3.
		switch (UnityEngine.Random.Range(1, 4))
		{
		case 1:
			empty = "Play_event_LobbyMU01";
			break;
		case 2:
			empty = "Play_event_LobbyMU02";
			break;
		case 3:
			empty = "Play_event_LobbyMU03";
			break;
		}
		return empty;
	}

	private string GetCircle(int Circlenum)
	{
		string empty = string.Empty;
		// Resets both the parameter and the field, so the next CircleAction increment continues
		// from 1.
		if (Circlenum > 3)
		{
			Circlenum = 1;
			this.Circlenum = 1;
		}
		switch (Circlenum)
		{
		case 1:
			empty = "Play_event_LobbyMU01";
			break;
		case 2:
			empty = "Play_event_LobbyMU02";
			break;
		case 3:
			empty = "Play_event_LobbyMU03";
			break;
		}
		return empty;
	}

	/// <summary>
	/// Records the new group; the stop is played only while BGMPlayerID is nonzero.
	/// </summary>
	public void BGM_ChangeGroup(BGMType changeType)
	{
		if (BGMPlayerID != 0)
		{
			introLoopOutroAudio = new PoolableReference<AudioObject>(AudioController.PlayMusic(BGM.BGM_Stop.ToString(), 1f));
			BGMPlayerID = 0u;
		}
		m_NowBGMType = changeType;
	}

	public void Close_BGM_And_AMB_Sound()
	{
		Close_BGM_Sound();
		Close_AMB_Sound();
	}

	/// <summary>
	/// event_empty is played like any track while music is on, registered first if needed, and
	/// remembered as BGM_Stop.
	/// </summary>
	public void Close_BGM_Sound()
	{
		BGM_Change(BGM.event_empty);
	}

	public void Close_AMB_Sound()
	{
		AMB_Change(AMB.AMB_Stop);
	}

	public void PlaySound(string param)
	{
	}

	/// <summary>
	/// In this class, BGM registrations pass PlayType 2 and effect registrations pass 1.
	/// </summary>
	public void AddNewItem(string audioName, bool IsLoop, int PlayType = 0, float volume = 0.8f, bool Islocal = true)
	{
		string audioName2 = audioName.Replace(".ogg", string.Empty);
		m_AudioController.AddNewItem(audioName2, IsLoop, Islocal, PlayType, volume);
	}

	/// <summary>
	/// Registers clips by table id in bulk; the controller calls onEnd.
	/// </summary>
	public void AddNewItemList(List<int> audioList, Action onEnd)
	{
		m_AudioController.AddNewItemList(audioList, onEnd);
	}

	/// <summary>
	/// Null or empty names are ignored.
	/// </summary>
	public void RemoveItem(string audioName)
	{
		if (!string.IsNullOrEmpty(audioName))
		{
			string audioName2 = audioName.Replace(".ogg", string.Empty);
			m_AudioController.RemoveItem(audioName2);
		}
	}

	public bool IsPlaying(string audioName)
	{
		return AudioController.IsPlaying(audioName);
	}

	/// <summary>
	/// An unknown id logs an error and reports false.
	/// </summary>
	public bool IsPlaying(int audioID)
	{
		AudioInfo audioItemData = AudioTable_AMFConfig.instance.getAudioItemData(audioID);
		if (audioItemData == null)
		{
			Debug.LogError("audioID: " + audioID + "  is Null");
			return false;
		}
		string audioName = audioItemData.getAudioName().Replace(".ogg", string.Empty);
		return AudioController.IsPlaying(audioName);
	}
}
