using Holoville.HOTween;
using UnityEngine;

public class Music : Manager<Music>
{
	public AudioSource Audio;

	public void PlayLoop(AudioClip clip)
	{
		Audio.clip = clip;
		Audio.loop = true;
		Audio.volume = 1f;
		Audio.Play();
	}

	/// <summary>
	/// Fades the playing music out over the first half of time, then fades clip in over the second.
	/// </summary>
	public void CrossFade(AudioClip clip, float time)
	{
		HOTween.To(Audio, time / 2, new TweenParms().Prop("volume", 0f).OnComplete(() => {
			PlayLoop(clip);
			Audio.volume = 0f;
			HOTween.To(Audio, time / 2, new TweenParms().Prop("volume", 1f));
		}));
	}
}
