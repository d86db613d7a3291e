// Stand-in for PlayMaker, which no registry serves: the attributes, variables and action base that
// the scripts use. States and transitions are the host's part: it enters, updates and exits actions.
using System;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory { Math }

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category) { }
		public ActionCategoryAttribute(ActionCategory category) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { }
	}

	public class RequiredFieldAttribute : Attribute { }

	public enum UIHint { Variable }

	public class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint) { }
	}

	public class FsmEvent
	{
		public readonly string Name;

		public FsmEvent(string name)
		{
			Name = name;
		}
	}

	public class FsmString
	{
		public string Value;

		public override string ToString()
		{
			return Value;
		}
	}

	public class FsmFloat
	{
		public float Value;

		public static implicit operator FsmFloat(float value)
		{
			return new FsmFloat { Value = value };
		}
	}

	public class FsmVector3
	{
		public UnityEngine.Vector3 Value;
	}

	public class Fsm
	{
		public FsmEvent LastEvent;

		public void Event(FsmEvent fsmEvent)
		{
			LastEvent = fsmEvent;
		}
	}

	public class FsmStateAction
	{
		public Fsm Fsm = new Fsm();
		public bool Finished;

		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public virtual void OnExit() { }
		public virtual void Reset() { }
		public virtual string ErrorCheck() { return null; }

		public void Finish()
		{
			Finished = true;
		}
	}
}
