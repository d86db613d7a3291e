/*
 * Xunit tests that drive the scripts through the Unity and PlayMaker stubs. Frames plays 0.125s
 * engine frames and, given an action, updates it after each one. Make lets setup run before Awake,
 * and Prompt builds the skip tutorial's timeline scene. Nothing is torn down, so the engine's
 * behaviour list, each Manager's Instance, the notification registry and the object pool carry
 * over between tests, which run one at a time.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	/// <summary>
	/// The engine frame comes before OnUpdate, the same order as Program.Play, so the action sees
	/// that frame's results.
	/// </summary>
	static void Frames(int count, FsmStateAction action = null)
	{
		for (int i = 0; i < count; i++) {
			Engine.Frame(0.125f);
			if (action != null) action.OnUpdate();
		}
	}

	static FsmString Name(string value)
	{
		return new FsmString { Value = value };
	}

	// Fields are set before Awake, as a scene sets them.
	static T Make<T>(Action<T> setup) where T : Component, new()
	{
		var obj = new GameObject("made");
		obj.SetActive(false);
		T component = obj.AddComponent<T>();
		setup(component);
		// Activating now sends Awake and then OnEnable, both after setup has filled the fields.
		obj.SetActive(true);
		return component;
	}

	static NGUIEventForwarder Arrow()
	{
		return new GameObject("arrow").AddComponent<NGUIEventForwarder>();
	}

	static void Press(Component control, bool isDown)
	{
		control.gameObject.SendMessage("OnPress", isDown);
	}

	static void Roll(Motor motor, Vector3 direction)
	{
		motor.movementDirection = direction;
		NotificationManager.Instance.PostNotification(new Notification(NotificationType.OnBarrelRoll));
	}

	static TESkipCutsceneManual Prompt()
	{
		// Info and button start inactive; the prompt fires at 0.5s on a 1s timeline, and the new
		// TimelineManager becomes Instance in its Awake.
		var info = new GameObject("info");
		info.AddComponent<UILabel>();
		info.SetActive(false);
		var buttonObject = new GameObject("button");
		buttonObject.SetActive(false);
		var prompt = new GameObject("prompt").AddComponent<TESkipCutsceneManual>();
		prompt.button = buttonObject.AddComponent<SkipCutsceneButton>();
		prompt.button.controllerInfo = info;
		prompt.time = 0.5f;
		var intro = new TimelineManager.Timeline("intro", 1f);
		intro.events.Add(prompt);
		new GameObject("timelines").AddComponent<TimelineManager>().subtimelines.Add(intro);
		return prompt;
	}

	[Fact]
	public void MoveTutorial_EndsAfterUnbrokenHoldsOfEachSide()
	{
		var motor = new GameObject("player").AddComponent<Motor>();
		var action = new MoveTutorial { playerMotor = motor, minMoveTime = 0.5f, minTutorialTime = 1f, doneEvent = new FsmEvent("done") };
		action.OnEnter();
		// The break after 0.25s of left restarts the hold, so 0.375s more is not enough.
		foreach (var (direction, frames) in new[] { (Vector3.left, 3), (new Vector3(), 1), (Vector3.left, 4), (Vector3.right, 6), (new Vector3(), 2) }) {
			motor.movementDirection = direction;
			Frames(frames, action);
		}
		// These 16 frames total 2s, past minTutorialTime, yet no event: right was held 0.75s, but
		// left never held long enough without a break.
		Assert.Null(action.Fsm.LastEvent);
		motor.movementDirection = Vector3.left;
		// Five unbroken frames of left, 0.625s, exceed minMoveTime; the test then expects the
		// event within the two idle frames.
		Frames(5, action);
		motor.movementDirection = new Vector3();
		Frames(2, action);
		Assert.Equal("done", action.Fsm.LastEvent.Name);
	}

	[Fact]
	public void BarrelTutorial_EndsAfterARollToEachSideAndMinTutorialTime_AndHearsNoRollAfterOnExit()
	{
		var motor = new GameObject("player").AddComponent<Motor>();
		var action = new BarrelTutorial { playerMotor = motor, minTutorialTime = 0.5f, doneEvent = new FsmEvent("done") };
		// Entered and exited before any roll, this action is checked at the end to show rolls no
		// longer reach it.
		var exited = new BarrelTutorial { playerMotor = motor, doneEvent = new FsmEvent("done") };
		exited.OnEnter();
		exited.OnExit();
		action.OnEnter();
		Roll(motor, Vector3.left);
		Roll(motor, Vector3.right);
		Frames(4, action);
		// Both rolls arrived before the first frame, but four frames make only 0.5s; the test
		// expects the event on the fifth, at 0.625s.
		Assert.Null(action.Fsm.LastEvent);
		Frames(1, action);
		Assert.Equal("done", action.Fsm.LastEvent.Name);
		action.OnExit();
		exited.OnUpdate();
		Assert.Null(exited.Fsm.LastEvent);
	}

	[Fact]
	public void PlaySubTimelineAction_StartsEventsOnTheWayAndFinishesAtEndTime()
	{
		var button = Prompt().button.gameObject;
		var play = new PlaySubTimelineAction { subTimelineName = Name("intro") };
		Assert.Equal("outro is not a valid subtimeline name", new PlaySubTimelineAction { subTimelineName = Name("outro") }.ErrorCheck());
		play.OnEnter();
		Frames(4, play);
		// At 0.125s per frame, four frames bring the timeline to 0.5s; SetTime's half-open window
		// [0.375, 0.5) leaves out the prompt's 0.5s event, so the button is still hidden.
		Assert.False(button.activeSelf);
		Frames(3, play);
		Assert.True(button.activeSelf && !play.Finished);
		Frames(1, play);
		Assert.True(play.Finished);
	}

	[Fact]
	public void PauseAndResetSubtimeline_StopAndRewindLeavingRunning()
	{
		Prompt();
		var intro = Manager<TimelineManager>.Instance.GetSubTimeline("intro");
		var play = new PlaySubTimelineAction { subTimelineName = Name("intro") };
		var reset = new ResetSubtimeline { subTimelineName = Name("intro") };
		play.OnEnter();
		Frames(2, play);
		new PauseSubtimeline { subTimelineName = Name("intro") }.OnEnter();
		Frames(10, play);
		Assert.Equal(0.25f, intro.CurrentTime);
		// TimelineManager.Reset always clears Running, so this loop checks that ResetSubtimeline
		// keeps the value Running held, for false and for true alike.
		foreach (bool running in new[] { false, true }) {
			intro.Running = running;
			Frames(2, play);
			reset.OnEnter();
			Assert.Equal(0f, intro.CurrentTime);
			Assert.Equal(running, intro.Running);
		}
	}

	[Fact]
	public void ShowSkipTutorialAction_FadesTheInfoInAndAPressHidesIt()
	{
		var prompt = Prompt();
		var info = prompt.button.controllerInfo;
		// Info is still inactive here; the stub's GetComponentsInChildren lists components on
		// inactive objects too.
		var label = info.GetComponentsInChildren<UIWidget>()[0];
		var show = new ShowSkipTutorialAction { teSkipCutsceneManual = prompt };
		show.OnEnter();
		Assert.True(show.Finished && info.activeSelf);
		Assert.Equal(0f, label.alpha);
		// Alpha rises from 0 to 1 over four frames, 0.5s.
		Frames(4);
		Assert.Equal(1f, label.alpha);
		SkipCutsceneButton pressed = null;
		prompt.button.PressedEvent += button => pressed = button;
		// A release does not raise PressedEvent; only the press down does, and it passes the
		// button itself.
		Press(prompt.button, false);
		Assert.Null(pressed);
		Press(prompt.button, true);
		Assert.Same(prompt.button, pressed);
		Assert.False(prompt.button.gameObject.activeSelf);
		// The info stays active for three frames after the press and is off after the fourth,
		// 0.5s.
		Frames(3);
		Assert.True(info.activeSelf);
		Frames(1);
		Assert.False(info.activeSelf);
	}

	static IsChoiceTaken Choice(string id, FsmEvent takenEvent, FsmEvent notTakenEvent)
	{
		// Each call adds a new GameStateManager, whose Awake makes it the Instance that the action
		// reads, replacing the previous call's.
		var state = new GameObject("state").AddComponent<GameStateManager>();
		state.choiceConfiguration = new ChoiceConfiguration { ChoiceIds = { "saved", "fled" } };
		state.takenChoices.Add("saved");
		var action = new IsChoiceTaken { choiceId = Name(id), takenEvent = takenEvent, notTakenEvent = notTakenEvent };
		action.OnEnter();
		Assert.True(action.Finished);
		return action;
	}

	[Fact]
	public void IsChoiceTaken_SendsTheEventOfTheChoiceOrNothingWhenUnset_AndChecksTheId()
	{
		var taken = new FsmEvent("taken");
		var notTaken = new FsmEvent("notTaken");
		Assert.Same(taken, Choice("saved", taken, notTaken).Fsm.LastEvent);
		Assert.Same(notTaken, Choice("fled", taken, notTaken).Fsm.LastEvent);
		Assert.Null(Choice("fled", taken, null).Fsm.LastEvent);
		Assert.Equal("", Choice("fled", null, null).ErrorCheck());
		Assert.Equal("There is no such choice id", Choice("stayed", null, null).ErrorCheck());
	}

	[Fact]
	public void PlayMusic_LoopsItsClipUnmutedOrCrossfadesToIt()
	{
		var music = new GameObject("music").AddComponent<Music>();
		var audio = music.Audio = music.gameObject.AddComponent<AudioSource>();
		audio.mute = true;
		var theme = new AudioClip();
		var battle = new AudioClip();
		new PlayMusic { clip = theme }.OnEnter();
		Assert.True(audio.loop && audio.isPlaying && !audio.mute);
		Assert.Same(theme, audio.clip);
		new PlayMusic { clip = battle, crossfade = true, crossfadeTime = 1f }.OnEnter();
		Frames(2);
		Assert.Same(theme, audio.clip);
		// Each half of the crossfade lasts 0.5s; after two frames, 0.25s, the fade-out sets volume
		// 1 + (0 − 1) × 0.25 / 0.5 = 0.5.
		Assert.Equal(0.5f, audio.volume);
		Frames(2);
		Assert.Same(battle, audio.clip);
		// The fourth frame ends the fade-out, whose OnComplete starts the fade-in; Engine.Frame
		// walks a copy of its list, so that tween first runs next frame.
		Assert.Equal(0f, audio.volume);
		Frames(4);
		Assert.Equal(1f, audio.volume);
	}

	[Fact]
	public void RandomInstance_CreatesOneOfItsPrefabsInItsPlaceOnStartAndGoes()
	{
		var spawner = new GameObject("spawner").AddComponent<RandomInstance>();
		spawner.prefabs = new[] { new GameObject("crate"), new GameObject("barrel") };
		spawner.transform.position = new Vector3(1, 2, 3);
		spawner.transform.parent = new GameObject("chunk").transform;
		GameObject created = null;
		spawner.InstanceCreated += instance => created = instance;
		Frames(1);
		// The stub's Instantiate keeps the prefab's name, so the copy can be matched by name.
		Assert.Contains(created.name, new[] { "crate", "barrel" });
		Assert.Equal(new Vector3(1, 2, 3), created.transform.position);
		Assert.Same(spawner.transform.parent, created.transform.parent);
		Assert.False(spawner.gameObject.activeSelf);
	}

	[Fact]
	public void ObjectPoolManager_HandsOutAGivenBackInstanceNext()
	{
		// A fresh prefab keeps this test from reusing objects that other tests left in the static
		// pool.
		var prefab = new GameObject("crate");
		var first = ObjectPoolManager.CreatePooled(prefab, new Vector3(), Quaternion.identity);
		ObjectPoolManager.DestroyPooled(first);
		Assert.False(first.activeSelf);
		Assert.Same(first, ObjectPoolManager.CreatePooled(prefab, new Vector3(0, 1, 0), Quaternion.identity));
		Assert.True(first.activeSelf);
		Assert.Equal(new Vector3(0, 1, 0), first.transform.position);
	}

	[Fact]
	public void RandomInsideUnitSphere_StaysWithinMultiplyBy()
	{
		var action = new RandomInsideUnitSphere { storeResult = new FsmVector3(), multiplyBy = 5f };
		float longest = 0;
		for (int i = 0; i < 100; i++) {
			action.OnEnter();
			longest = Math.Max(longest, action.storeResult.Value.magnitude);
		}
		// A scaled point is shorter than 1 only if the unit point lies within radius 0.2, a chance
		// of 0.2³ = 0.008, so all 100 doing so is negligible.
		Assert.InRange(longest, 1f, 5f);
		action.Reset();
		Assert.Equal(1f, action.multiplyBy.Value);
	}

	[Fact]
	public void SelectWidget_MovesOnReleaseAndStopsAtTheLast()
	{
		var right = Arrow();
		var label = new GameObject("label").AddComponent<UILabel>();
		var widget = Make<SelectWidget>(w => {
			w.label = label;
			w.leftArrow = Arrow();
			w.rightArrow = right;
			w.options = new[] { "low", "high" };
		});
		Assert.Equal("low", label.text);
		string picked = null;
		widget.SelectionChanged += option => picked = option;
		Press(right, true);
		Assert.Null(picked);
		Press(right, false);
		Assert.Equal("high", picked);
		Assert.Equal("high", label.text);
		picked = null;
		// A release at the last option moves nowhere and raises no event.
		Press(right, false);
		Assert.Null(picked);
	}

	[Fact]
	public void SelectControllers_MovesBackAndStopsAtTheFirst()
	{
		var left = Arrow();
		var options = new[] { new GameObject("pad"), new GameObject("keys") };
		var selector = Make<SelectControllers>(s => {
			s.leftArrow = left;
			s.rightArrow = Arrow();
			s.options = options;
		});
		selector.SelectedOption = 1;
		GameObject picked = null;
		selector.SelectionChanged += option => picked = option;
		// Released at index 1, the left arrow moves to option 0; a second release there raises
		// nothing.
		Press(left, false);
		Assert.Same(options[0], picked);
		picked = null;
		Press(left, false);
		Assert.Null(picked);
	}

	[Fact]
	public void MoveSplineToEndAction_PutsTheFollowerAtTheEndOfItsPath()
	{
		var follower = new GameObject("rail").AddComponent<SplinePathFollower>();
		follower.path = new[] { new Vector3(), new Vector3(0, 0, 5) };
		var action = new MoveSplineToEndAction { splinePathFollowerToMove = follower };
		action.OnEnter();
		Assert.Equal(new Vector3(0, 0, 5), follower.transform.position);
		Assert.True(action.Finished);
	}
}
