/*
 * Plays background music and sound effects through two AudioSources on one scene-wide instance,
 * reached through the static self that Awake sets. Clips are loaded by name through ResLoader
 * inside coroutines, so playback starts only after loading finishes, and a clip that fails to load
 * plays nothing. The stored volume settings scale both sources.
 */
using UnityEngine;
using System.Collections;

public class Music : MonoBehaviour {

	public static Music self;

	public AudioSource audioloop;
	public string curLoopMusic;
	public AudioSource audioonce;
	public float volume = 0.5f;
	public float volumnBG = 0.5f;

	void Awake()
	{
		self = this;
		// Both volumes are read from PlayerPrefs strings and default to 1 when unset.
		volumnBG = System.Convert.ToSingle(  PlayerPrefs.GetString("vbg","1"));
		volume = System.Convert.ToSingle(PlayerPrefs.GetString("vxg","1"));
		audioloop.volume = volumnBG;
		audioonce.volume = volume;
	}


	public static AudioSource PlayAudioLoop(string name)
	{ 
		// A null or empty name stops the loop, and a name equal to the current one returns without
		// restarting it. The name is recorded before loading finishes, so repeated calls made
		// during loading start no second load.
		if(name==null||name==string.Empty)
		{
			self.audioloop.Stop();
			self.curLoopMusic = string.Empty;
			return self.audioloop;
		}
		if(self.curLoopMusic==name)
		{
			return self.audioloop;
		}
		self.curLoopMusic = name;
		self.StartCoroutine(PlayAudioLoopProc(name, -1));
		return self.audioloop;
	}

	/// <summary>
	/// A v at or below zero plays at the stored effect volume, while a positive v multiplies it,
	/// e.g. 0.5 with volume 0.8 gives 0.4; the delay of -1 means no wait.
	/// </summary>
	public static void PlayAudioOnce(string name,float v = -1)
	{
		self.StartCoroutine(PlayAudioclipOnceProc(name, -1,v)); 
	}

	public static void PlayAudioOnce(string name, float delay,float v)
	{
		self.StartCoroutine(PlayAudioclipOnceProc(name, delay,v));
	}

	public static bool hasAudioOnce()
	{
		if (self.audioonce.isPlaying)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unlike PlayAudioOnce, this assigns the clip and calls Play, so it replaces whatever clip
	/// audioonce holds; t is the volume multiplier, not a delay.
	/// </summary>
	public static void PlayAudioSingleOnce(string name,float t)
	{
		
		if(self==null)
		{
			return;
		}
        self.StartCoroutine(PlayAudioclipOnceProcSingle(name, t)); 
	}

	static IEnumerator PlayAudioLoopProc( string name, float t)
	{
		ResLoader.LoadTask<AudioClip> res = ResLoader.LoadOrPeek<AudioClip>(name);
		yield return res;
		AudioClip ac = res.peekResult;
		if(ac != null)
		{ 
			if (t > 0)
			{
				yield return new WaitForSeconds(t);
			}
			self.audioloop.clip = ac;
			self.audioloop.volume = self.volumnBG;
			self.audioloop.Play();
		} 
	}

	static IEnumerator PlayAudioclipOnceProc(string name,float t,float v)
	{
		ResLoader.LoadTask<AudioClip> res = ResLoader.LoadOrPeek<AudioClip>(name);
		yield return res;
		AudioClip ac = res.peekResult;
		if(ac != null)
		{ 
			if (t > 0)
			{
				yield return new WaitForSeconds(t);
			}
			if (v > 0)
			{
				self.audioonce.volume = v * self.volume;
			}
			else
			{
				self.audioonce.volume = self.volume;
			}
			self.audioonce.PlayOneShot(ac); 
		}
	}

	static IEnumerator PlayAudioclipOnceProcSingle(string name,float v)
	{
		AudioClip ac = null;

		// A clip that is already loaded is taken directly, without waiting a frame.
		if (!ResLoader.hasLoadObj(name))
		{
			ResLoader.LoadTask<AudioClip> res = ResLoader.LoadOrPeek<AudioClip>(name);
			yield return res;
			ac = res.peekResult;
		}
		else
		{
			ac = ResLoader.peekObj<AudioClip>(name);
		}


		if (ac != null)
		{
			self.audioonce.clip = ac;
			self.audioonce.volume = v * self.volume;
			self.audioonce.Play();
		}
	}
}
