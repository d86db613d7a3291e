/// <summary>
/// A message carrying only its NotificationType, fixed at construction.
/// </summary>
public class Notification
{
	public readonly NotificationType type;

	public Notification(NotificationType type)
	{
		this.type = type;
	}
}
