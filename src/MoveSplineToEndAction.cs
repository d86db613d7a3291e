/*
 * Moves the assigned spline path follower to the end of its spline on entry and finishes in the
 * same frame.
 */
using HutongGames.PlayMaker;

[Tooltip("Moves spline for spline path follower to it's end.")]
[ActionCategory("Railgun")]
public class MoveSplineToEndAction : FsmStateAction
{
	[Tooltip("The name of the subtimeline")]
	[RequiredField]
	public SplinePathFollower splinePathFollowerToMove;

	/// <summary>
	/// Called the OnEnter.
	/// </summary>
	public override void OnEnter()
	{
		splinePathFollowerToMove.MoveToEnd();
		Finish();
	}
}
