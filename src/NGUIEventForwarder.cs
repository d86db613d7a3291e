using UnityEngine;

/// <summary>
/// Sits on an NGUI control and hands NGUI's messages on as events.
/// </summary>
public class NGUIEventForwarder : MonoBehaviour
{
	public delegate void PressHandler(bool isDown);
	public event PressHandler Press = delegate {};

	void OnPress(bool isDown)
	{
		Press(isDown);
	}
}
