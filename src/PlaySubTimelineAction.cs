/*
 * Plays a named subtimeline from its start and holds the state until the timeline reaches its end
 * time. OnEnter rewinds, resets, starts and sorts the timeline. OnUpdate then advances it by the
 * frame time and finishes once CurrentTime reaches EndTime.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Railgun")]
public class PlaySubTimelineAction : FsmStateAction
{
	[Tooltip("The name of the subtimeline")]
	[RequiredField]
	public FsmString subTimelineName;

	protected TimelineManager.Timeline _timeline;
	protected float _time;

	/// <summary>
	/// Called the OnEnter.
	/// </summary>
	public override void OnEnter()
	{
		_timeline = Manager<TimelineManager>.Instance.GetSubTimeline(subTimelineName.Value);
		_timeline.SetTime(0f, true);
		Manager<TimelineManager>.Instance.Reset(_timeline);
		_timeline.Running = true;
		_timeline.Sort();
		_time = 0;
	}

	public override void OnUpdate()
	{
		// If Running becomes false, updates stop and this action does not finish on its own.
		if (_timeline != null && _timeline.Running)
		{
			_time += Time.deltaTime;
			_timeline.Update(Time.deltaTime, false);
			
			if (_timeline.CurrentTime >= _timeline.EndTime) {
				Finish();
			}
		}
	}

	/// <summary>
	/// Check input variables
	/// </summary>
	/// <returns>Error message</returns>
	public override string ErrorCheck()
	{
		if (Manager<TimelineManager>.Instance.GetSubTimeline(subTimelineName.Value) == null)
			return subTimelineName + " is not a valid subtimeline name";

		return null;
	}
}
