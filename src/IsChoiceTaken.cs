/*
 * Branches a PlayMaker state on whether the named choice is recorded as taken in the persistent
 * game state. It sends takenEvent or notTakenEvent and finishes at once.
 */
using HutongGames.PlayMaker;

[Tooltip("Tests if given choice is taken.")]
[ActionCategory("Railgun")]
public class IsChoiceTaken : FsmStateAction
{
	[Tooltip("Id of the choice")]
	[RequiredField]
	public FsmString choiceId;
	
	public FsmEvent takenEvent;
	public FsmEvent notTakenEvent;

	/// <summary>
	/// Called the OnEnter.
	/// </summary>
	public override void OnEnter()
	{
		if (PersistentManager<GameStateManager>.Instance.IsChoiceTaken(choiceId.Value)) {
			// Either event may be left unset, and the action then finishes without a transition.
			if (takenEvent != null) {
				Fsm.Event(takenEvent);
			}
		}
		else {
            if (notTakenEvent != null) {
                Fsm.Event(notTakenEvent);
            }
		}
		Finish();
	}

	/// <summary>
	/// Check input variables
	/// </summary>
	/// <returns>Error message</returns>
	public override string ErrorCheck()
	{
		// Editor check: the id must appear in the configured ChoiceIds.
		if (!PersistentManager<GameStateManager>.Instance.choiceConfiguration.ChoiceIds.Contains(choiceId.Value))
			return "There is no such choice id";
		return string.Empty;
	}
}
