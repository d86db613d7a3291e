// Stand-in for HOTween, which no registry serves: a tween moves one float field of its target
// linearly to an end value, played by the engine's frames, then calls its OnComplete once.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal string property;
		internal float end;
		internal Action onComplete;

		public TweenParms Prop(string name, float endValue)
		{
			property = name;
			end = endValue;
			return this;
		}

		public TweenParms OnComplete(Action callback)
		{
			onComplete = callback;
			return this;
		}
	}

	public static class HOTween
	{
		public static void To(object target, float duration, TweenParms parms)
		{
			var tween = new GameObject("tween").AddComponent<Tween>();
			tween.target = target;
			tween.duration = duration;
			tween.parms = parms;
			tween.field = target.GetType().GetField(parms.property);
			tween.start = (float)tween.field.GetValue(target);
		}
	}

	class Tween : MonoBehaviour
	{
		internal object target;
		internal float duration, start, elapsed;
		internal TweenParms parms;
		internal FieldInfo field;

		void Update()
		{
			elapsed += Time.deltaTime;
			field.SetValue(target, start + (parms.end - start) * Math.Min(1f, elapsed / duration));
			if (elapsed < duration) return;
			Destroy(gameObject);
			if (parms.onComplete != null) parms.onComplete();
		}
	}
}
