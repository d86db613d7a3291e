/*
 * Stops the subtimeline found by the given name by setting its Running flag to false, then
 * finishes right away.
 */
using HutongGames.PlayMaker;

[Tooltip("Pauses the main timeline.")]
[ActionCategory("Railgun")]
public class PauseSubtimeline : FsmStateAction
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
		subTimeline.Running = false;

		Finish();
	}
}
