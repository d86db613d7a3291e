/// <summary>
/// The kinds of notification; a barrel roll is the only one.
/// </summary>
public enum NotificationType
{
	OnBarrelRoll
}
