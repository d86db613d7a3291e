/*
 * Unmutes the shared music source and starts the clip, either crossfading over crossfadeTime or as
 * a plain loop, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Railgun")]
public class PlayMusic : FsmStateAction
{
	[RequiredField]
	public AudioClip clip;
	public bool crossfade = false;
	public float crossfadeTime;
	
	/// <summary>
	/// Called the OnEnter.
	/// </summary>
	public override void OnEnter()
	{
		Music.Instance.Audio.mute = false;
		if (crossfade) {
			Music.Instance.CrossFade(clip, crossfadeTime);
		}
		else {
			Music.Instance.PlayLoop(clip);
		}
		Finish();
	}
}
