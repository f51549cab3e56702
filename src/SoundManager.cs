/*
 * Plays music and effects through AudioSources that Awake adds to its own object, exposed
 * statically so any script can play a clip by id on a channel index. Awake moves the inspector
 * clips into the static audioClips and must run before any static call. isSoundEnabled gates every
 * Play method but not Stop or SetVolume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	
		/// <summary>
		/// Awake adds this many sources; channel numbers index the audioSource array it then
		/// collects.
		/// </summary>
		public const int NUM_OF_SOURCES 	= 2;
		
		public const int CHANNEL_MUSIC 		= 0;
		public const int CHANNEL_SFX_0 		= 1;
		public const int CHANNEL_SFX_1 		= 2;
		public const int CHANNEL_SFX_2 		= 3;
		public const int CHANNEL_SFX_3 		= 4;
	
		public static int MUSIC_GAME 				= 1;
	
		/// <summary>
		/// Sound ids are indices into audioClips, so they must follow the clip order set in the
		/// inspector; MUSIC_GAME and SFX_ZOMBIE both use index 1.
		/// </summary>
		public static int SFX_ZOMBIE				= 1;
		public static int SFX_DECAPITATED 			= 2;
		public static int SFX_GET_SOUL 				= 3;
		public static int SFX_HIT_ZOMBIE 			= 4;
		public static int SFX_TIME_RISE_UP 			= 5;
		public static int SFX_TIME_SLOW_DOWN 		= 6;
		public static int SFX_TURBO 				= 7;
		public static int SFX_WHOOS 				= 8;
		public static int SFX_WHOOS_ROTATING 		= 9;
		public static int SFX_GEISER 				= 10;
		public static int SFX_HIT_PLAYER 			= 11;
		public static int SFX_STAGE_CLEAR 			= 12;
		public static int SFX_COIN 					= 13;
		public static int SFX_BEEP 					= 14;
		public static int SFX_MISSION_FAILED 		= 15;
		public static int SFX_MISSION_COMPLETED 	= 16;
	
	// Click sound to scene
		public static int BUTTON_CLICK 				= 0;
	
// Audio Sources to play
		public static AudioClip[] audioClips;
		/// <summary>
		/// Filled by GetComponents, so it also includes any AudioSource already on the object.
		/// </summary>
		public static AudioSource[] audioSource;
		public AudioClip[] clips;
	
		public void Awake ()
		{
				for (int i = 0; i < NUM_OF_SOURCES; i++)
						gameObject.AddComponent("AudioSource");
		
				audioSource = GetComponents<AudioSource>();
		
				// Clips are copied to the static array and the instance references cleared,
				// leaving the static array as their only holder here.
				audioClips = new AudioClip[clips.Length];
		
				for (int i=0; i < clips.Length; i++) {
						audioClips[i] = clips [i];
			
						clips[i] = null;
				}
				clips = null;
		
				for (int i=0; i < NUM_OF_SOURCES; i++)
						SetVolume(i, 1.0f);
		}
		
// THIS FUNCTION WILL PLAY ONLY MUSIC
		public static void PlayMusic (int soundId)
		{
				// Music loops on channel 0, replacing whatever clip was playing there.
				if (isSoundEnabled) {
						SetVolume (CHANNEL_MUSIC, 1.0f);
						audioSource [CHANNEL_MUSIC].loop = true;
						audioSource [CHANNEL_MUSIC].clip = audioClips [soundId];
						audioSource [CHANNEL_MUSIC].Play ();
				}
		}
		
// THIS FUNCTION WILL PLAY ONLY SFX
		public static void PlayLoop (int soundId)
		{
				if (isSoundEnabled) {
						// Looping effects use channel 1, the same source as PlayOnce without a
						// channel, so starting one stops the other.
						SetVolume (CHANNEL_SFX_0, 1.0f);
						audioSource [CHANNEL_SFX_0].loop = true;
						audioSource [CHANNEL_SFX_0].clip = audioClips [soundId];
						audioSource [CHANNEL_SFX_0].Play ();
				}
		}

// THIS FUNCTION WILL PLAY ONLY SFX
		public static void PlayOnce (int channel, int soundId)
		{
				if (isSoundEnabled) {
						SetVolume (channel, 1.0f);
						audioSource [channel].loop = false;
						audioSource [channel].clip = audioClips [soundId];
						audioSource [channel].Play ();
				}
		}
	
// THIS FUNCTION WILL PLAY ONLY SFX
		public static void PlayOnce (int soundId)
		{
				// Each one-shot without a channel goes to channel 1, so a new effect cuts off the
				// previous one still playing there.
				PlayOnce (CHANNEL_SFX_0, soundId);
		}
	
// THIS FUNCTION WILL PLAY ONLY SFX
		public static void PlayLoop (int channel, int soundId)
		{
				PlayLoop (soundId);
		}


		public static void StopMusic ()
		{
				audioSource [CHANNEL_MUSIC].Stop ();
		}
	
		public static void StopSFX ()
		{
				audioSource [CHANNEL_SFX_0].Stop ();
		}
	
		public static void Stop (int channel)
		{
				audioSource [channel].Stop ();
		}


		public static void SetVolume (int channel, float vol)
		{
				audioSource [channel].volume = vol;
		}
	
		public static float GetVolume (int channel)
		{
				return audioSource [channel].volume;
		}
	
		/// <summary>
		/// Static and shared across scenes; when false, Play calls do nothing, while a source
		/// already playing goes on until stopped.
		/// </summary>
		public static bool isSoundEnabled = true;
}
