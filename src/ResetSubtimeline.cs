/*
 * Rewinds the subtimeline found by name to time zero with SetTime, leaving its Running flag as it
 * is, then finishes.
 */
using HutongGames.PlayMaker;

[ActionCategory("Railgun")]
[Tooltip("Resets the main timeline.")]
public class ResetSubtimeline : FsmStateAction
{
	[Tooltip("The name of the subtimeline")]
	[RequiredField]
	public FsmString subTimelineName;

	/// <summary>
	/// Called the OnEnter.
	/// </summary>
	public override void OnEnter()
	{
		TimelineManager.Timeline subTimeline = Manager<TimelineManager>.Instance.GetSubTimeline(subTimelineName.Value);
		subTimeline.SetTime(0f, true);

		Finish();
	}
}
