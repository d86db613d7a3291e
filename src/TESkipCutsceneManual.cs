/// <summary>
/// Teaches the player how to skip cutscenes: shows the button until the player presses it.
/// </summary>
public class TESkipCutsceneManual : TimelineEvent
{
	public SkipCutsceneButton button;

	public override void StartEvent(int index)
	{
		button.PressedEvent += OnPressed;
		button.gameObject.SetActive(true);
	}

	private void OnPressed(SkipCutsceneButton theButton)
	{
		theButton.PressedEvent -= OnPressed;
		theButton.gameObject.SetActive(false);
	}
}
