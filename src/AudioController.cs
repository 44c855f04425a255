/*
 * Keeps one AudioSource per AudioType, made on first use and looping for the two music types and
 * NUM_UP. play applies GameData's on/off switch and volume for the type's group, stopping any
 * other music first. The turn and update methods change only sources already made for that group;
 * a source made later takes GameData's values when first played.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays music and sounds on one AudioSource each, by GameData's switches and volumes. One
/// music plays at a time.
/// </summary>
public class AudioController : MonoInstance<AudioController>
{
	/// <summary>
	/// Filled lazily by getSource; setMute and setVolume see only the types that have been played
	/// or stopped.
	/// </summary>
	private Dictionary<AudioType, AudioSource> sources = new Dictionary<AudioType, AudioSource>();

	private static bool isMusic(AudioType type)
	{
		return type == AudioType.MENU || type == AudioType.HIGH_WAY;
	}

	private AudioSource getSource(AudioType type)
	{
		AudioSource source;
		if (!sources.TryGetValue(type, out source))
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clipName = type.ToString();
			source.loop = isMusic(type) || type == AudioType.NUM_UP;
			sources[type] = source;
		}
		return source;
	}

	public void play(AudioType type)
	{
		AudioSource source = getSource(type);
		// Stopping the other music types here is what keeps at most one music playing.
		if (isMusic(type))
		{
			foreach (KeyValuePair<AudioType, AudioSource> kv in sources)
			{
				if (isMusic(kv.Key) && kv.Key != type)
				{
					kv.Value.Stop();
				}
			}
			// Mute and volume are read again on every play, so a change to GameData takes effect
			// at the next play even without the turn or update calls.
			source.mute = !GameData.isMusicOn;
			source.volume = GameData.getNormalizeMusicVolum();
		}
		else
		{
			source.mute = !GameData.isSoundOn;
			source.volume = GameData.getNormalizeSoundVolum();
		}
		source.Play();
	}

	public void stop(AudioType type)
	{
		getSource(type).Stop();
	}

	private void setMute(bool isMusicSource, bool mute)
	{
		foreach (KeyValuePair<AudioType, AudioSource> kv in sources)
		{
			if (isMusic(kv.Key) == isMusicSource)
			{
				kv.Value.mute = mute;
			}
		}
	}

	private void setVolume(bool isMusicSource, float volume)
	{
		foreach (KeyValuePair<AudioType, AudioSource> kv in sources)
		{
			if (isMusic(kv.Key) == isMusicSource)
			{
				kv.Value.volume = volume;
			}
		}
	}

	public void turnOnMusic()
	{
		setMute(true, false);
	}

	public void turnOffMusic()
	{
		setMute(true, true);
	}

	public void turnOnSound()
	{
		setMute(false, false);
	}

	public void turnOffSound()
	{
		setMute(false, true);
	}

	public void updateMusicVolume(float volume)
	{
		setVolume(true, volume);
	}

	public void updateSoundVolume(float volume)
	{
		setVolume(false, volume);
	}
}
