using System.Collections.Generic;

/// <summary>
/// The ids that a choice may have.
/// </summary>
public class ChoiceConfiguration
{
	public List<string> ChoiceIds = new List<string>();
}
