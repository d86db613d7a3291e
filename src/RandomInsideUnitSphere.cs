/*
 * PlayMaker action that, on entering its state, stores a random point inside the unit sphere,
 * scaled by a float, into a vector variable and finishes immediately.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory(ActionCategory.Math)]
[HutongGames.PlayMaker.Tooltip("See unity docs for Random.insideUnitSphere")]
public class RandomInsideUnitSphere : FsmStateAction
{
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[HutongGames.PlayMaker.Tooltip("Store result")]
	public FsmVector3 storeResult;

	[HutongGames.PlayMaker.Tooltip("Multiply the vector by a given float")]
	public FsmFloat multiplyBy;

	public override void OnEnter()
	{
		// The point's length is at most 1, so the result's length is at most the absolute value of
		// multiplyBy: with 5, points fall within radius 5.
		storeResult.Value = UnityEngine.Random.insideUnitSphere * multiplyBy.Value;
		Finish();
	}

	public override void Reset()
	{
		base.Reset();
		// A default of 1 leaves the point unscaled.
		multiplyBy = 1f;
	}
}
