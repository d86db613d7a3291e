/*
 * On entry calls StartEvent with 0 on the assigned TESkipCutsceneManual component and finishes in
 * the same frame.
 */
using HutongGames.PlayMaker;

[ActionCategory("Railgun")]
[Tooltip("Shows skip tutorial gui.")]
public class ShowSkipTutorialAction : FsmStateAction
{
	[Tooltip("The name of the subtimeline")]
	[RequiredField]
	public TESkipCutsceneManual teSkipCutsceneManual;

	/// <summary>
	/// Called the OnEnter.
	/// </summary>
	public override void OnEnter()
	{
		teSkipCutsceneManual.StartEvent(0);

		Finish();
	}
}
