/*
 * PlayMaker state action that sends doneEvent once the player has rolled both left and right and
 * more than minTutorialTime has passed. The barrel-roll listener sets the two side flags, and
 * OnUpdate checks them each frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Tutorial concerned with barrel roll control.
/// </summary>
[ActionCategory("RailgunTutorial")]
public class BarrelTutorial : FsmStateAction
{
	[RequiredField]
	public Motor playerMotor;

	public float minTutorialTime;
	public FsmEvent doneEvent;

	protected bool _leftTurnFinished;
	protected bool _rightTurnFinished;
	protected float _timeElapsed;

	public override void OnEnter()
	{
		_leftTurnFinished = false;
		_rightTurnFinished = false;
		_timeElapsed = 0;

		// The listener is added on entry and removed in OnExit, so only rolls made while this
		// state is active are counted.
		NotificationManager.Instance.AddListener(OnBarrelRoll, NotificationType.OnBarrelRoll);
	}

	public override void OnExit()
	{
		NotificationManager.Instance.RemoveListener(OnBarrelRoll);	
	}

	public override void OnUpdate()
	{
        _timeElapsed += Time.deltaTime;

		// Doing both rolls quickly is not enough; the event waits until the elapsed time also
		// passes minTutorialTime.
		if (_rightTurnFinished && _leftTurnFinished &&
		    _timeElapsed > minTutorialTime)
		{
			Fsm.Event(doneEvent);
		}
	}
	
	/// <summary>
	/// Called when there's a notification about barrel roll.
	/// </summary>
	/// <param name="note">Note.</param>
	private void OnBarrelRoll(Notification note)
	{
		// A dot product above 0.1 means the motor's direction leans that way when the roll
		// arrives. A roll with almost no sideways direction counts for neither side.
		if (Vector3.Dot(playerMotor.movementDirection, Vector3.left) > 0.1f) {
			_leftTurnFinished = true;
		}

		if (Vector3.Dot(playerMotor.movementDirection, Vector3.right) > 0.1f) {
			_rightTurnFinished = true;
		}
	}
}
