/*
 * Movement tutorial that needs the player to hold each side, left and right in either order, for
 * minMoveTime seconds without letting go. It sends doneEvent once both sides are done and
 * minTutorialTime has passed overall. OnUpdate drives a small state machine: Idle picks a side
 * from the motor direction, and Left or Right times the hold.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("RailgunTutorial")]
public class MoveTutorial : FsmStateAction
{
	[RequiredField]
	public Motor playerMotor;
	
	public float minMoveTime;
	public float minTutorialTime;
	public FsmEvent doneEvent;

	protected bool _leftTurnFinished;
	protected bool _rightTurnFinished;
	protected State _state;
	protected float _elapsed;
	protected float _totalElapsed;

	public override void OnEnter()
	{
		_leftTurnFinished = false;
        _rightTurnFinished = false;
		_state = State.IDLE;
        _totalElapsed = 0;
	}

	public override void OnUpdate()
	{
        _totalElapsed += Time.deltaTime;
		
		switch (_state)
		{
			case State.IDLE: Idle(); break;
			case State.LEFT: Left(); break;
			case State.RIGHT: Right(); break;
		}
	}

	protected void Idle()
	{
		if (_leftTurnFinished && _rightTurnFinished)
		{
			if (_totalElapsed > minTutorialTime)
			{
				Fsm.Event(doneEvent);
			}
			
			return;
		}

		// One dot product with Vector3.left serves both sides: above 0.1 is left, below -0.1 is
		// right, and finished sides are skipped.
		float val = Vector3.Dot(playerMotor.movementDirection, Vector3.left);

		if (val > 0.1f && !_leftTurnFinished)
		{
			_state = State.LEFT;
			_elapsed = 0;
		}

		if (val < -0.1f && !_rightTurnFinished)
		{
			_state = State.RIGHT;
			_elapsed = 0;
		}
	}
	
	protected void Left()
	{
		float val = Vector3.Dot(playerMotor.movementDirection, Vector3.left);
		
		if (val > 0.1f)
		{
			_elapsed += Time.deltaTime;
		}
		else
		{
			// Letting go returns to Idle. The next entry restarts _elapsed at zero, so short holds
			// do not add up.
			_state = State.IDLE;
			return;
		}
		
		if (_elapsed >= minMoveTime)
		{
			// The state stays LEFT after this until the direction drops back, and then Idle sees
			// the finished flag.
			_leftTurnFinished = true;
		}
	}
	
	protected void Right()
	{
		float val = Vector3.Dot(playerMotor.movementDirection, Vector3.right);
		
		if (val > 0.1f)
		{
			_elapsed += Time.deltaTime;
		}
		else
		{
			_state = State.IDLE;
			return;
		}
		
		if (_elapsed >= minMoveTime)
		{
			_rightTurnFinished = true;
		}
	}

	protected enum State
	{
		IDLE,
		LEFT,
		RIGHT
	}
}
