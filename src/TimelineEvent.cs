using UnityEngine;

/// <summary>
/// An event that a timeline starts when it passes time.
/// </summary>
public abstract class TimelineEvent : MonoBehaviour
{
	public float time;

	public abstract void StartEvent(int index);
}
