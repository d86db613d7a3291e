/*
 * Runs a console walkthrough of the scripts on the stub engine: it builds a player, a music
 * manager and an intro timeline holding the skip prompt, then plays four PlayMaker actions in turn
 * and prints how each ended. Play resets the shared clock _time and enters the action. Until the
 * action finishes or sends any event, Play calls the input callback, plays one 0.125s frame,
 * advances _time and updates the action, then exits it. The callbacks read _time to script moves,
 * the skip press and two barrel roll notifications, each timed from its own action's entry.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;

// Plays the host's part, Unity's and PlayMaker's: builds the objects, plays frames, feeds input.
class Program
{
	const float Step = 0.125f;
	static float _time;

	static void Main()
	{
		var player = new GameObject("player").AddComponent<Motor>();
		var music = new GameObject("music").AddComponent<Music>();
		music.Audio = music.gameObject.AddComponent<AudioSource>();

		var info = new GameObject("controller info");
		var label = info.AddComponent<UILabel>();
		label.text = "Press A to skip cutscenes";
		info.SetActive(false);
		var buttonObject = new GameObject("skip button");
		buttonObject.SetActive(false);
		var prompt = new GameObject("skip prompt").AddComponent<TESkipCutsceneManual>();
		prompt.button = buttonObject.AddComponent<SkipCutsceneButton>();
		prompt.button.controllerInfo = info;
		prompt.time = 0.5f;
		var intro = new TimelineManager.Timeline("intro", 2f);
		intro.events.Add(prompt);
		new GameObject("timelines").AddComponent<TimelineManager>().subtimelines.Add(intro);

		Play(new PlayMusic { clip = new AudioClip { name = "theme" } }, () => { });
		Console.WriteLine("  music: {0}, loop {1}", music.Audio.clip.name, music.Audio.loop);
		Play(new PlaySubTimelineAction { subTimelineName = new FsmString { Value = "intro" } }, () => {
			if (buttonObject.activeSelf && label.alpha == 1f) {
				Console.WriteLine("  {0:0.000}s: \"{1}\" shown; the player presses skip", _time, label.text);
				buttonObject.SendMessage("OnPress", true);
			}
		});
		Play(new MoveTutorial { playerMotor = player, minMoveTime = 0.5f, minTutorialTime = 2f, doneEvent = new FsmEvent("moveDone") }, () => {
			player.movementDirection = _time < 1f ? Vector3.left : _time < 2f ? Vector3.right : new Vector3();
		});
		Play(new BarrelTutorial { playerMotor = player, minTutorialTime = 1f, doneEvent = new FsmEvent("barrelDone") }, () => {
			player.movementDirection = _time < 0.5f ? Vector3.left : Vector3.right;
			// Exact float comparison holds because _time only sums 0.125 steps, which binary
			// floats store exactly: 0.25 comes on the third call and 0.75 on the seventh.
			if (_time == 0.25f || _time == 0.75f) {
				Console.WriteLine("  {0:0.000}s: barrel roll {1}", _time, _time < 0.5f ? "left" : "right");
				NotificationManager.Instance.PostNotification(new Notification(NotificationType.OnBarrelRoll));
			}
		});
	}

	static void Play(FsmStateAction action, Action input)
	{
		_time = 0;
		action.OnEnter();
		// An action that neither finishes nor sends an event keeps this loop running.
		while (!action.Finished && action.Fsm.LastEvent == null) {
			input();
			Engine.Frame(Step);
			_time += Step;
			action.OnUpdate();
		}
		action.OnExit();
		Console.WriteLine("{0}: {1} at {2:0.000}s", action.GetType().Name,
			action.Finished ? "finished" : "sent " + action.Fsm.LastEvent.Name, _time);
	}
}
