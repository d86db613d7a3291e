/*
 * Fades a controller-info object's widgets in when the button is enabled and out when it is
 * disabled, and raises PressedEvent when the button is pressed down.
 */
using Holoville.HOTween;
using UnityEngine;

public class SkipCutsceneButton : Base {
	public delegate void Pressed(SkipCutsceneButton theButton);
	public event Pressed PressedEvent = delegate {};
	
	public GameObject controllerInfo;
	
	void OnEnable() {
		controllerInfo.SetActive(true);
		foreach( var label in controllerInfo.GetComponentsInChildren<UIWidget>()) {
			// Starting from 0 makes each widget fade in over 0.5 seconds even if it was already
			// visible.
			label.alpha = 0;
			HOTween.To(label, 0.5f, new TweenParms().Prop("alpha", 1f));
		}
	}
	
	void OnDisable() {
		foreach( var label in controllerInfo.GetComponentsInChildren<UIWidget>()) {
			// Each widget's tween hides controllerInfo when its fade ends, unless the button is back.
			HOTween.To(label, 0.5f, new TweenParms().Prop("alpha", 0f)
			           .OnComplete(() => { if (!gameObject.activeInHierarchy) controllerInfo.SetActive(false); }));
		}
	}

	void OnPress(bool isDown)
	{
		if(isDown)
			PressedEvent(this);
	}
}
