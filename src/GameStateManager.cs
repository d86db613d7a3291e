/*
 * Persistent manager that records taken choice ids and answers by exact, case-sensitive list
 * membership.
 */
using System.Collections.Generic;

public class GameStateManager : PersistentManager<GameStateManager>
{
	public ChoiceConfiguration choiceConfiguration;
	public List<string> takenChoices = new List<string>();

	public bool IsChoiceTaken(string id)
	{
		return takenChoices.Contains(id);
	}
}
