/*
 * Steps an index through a string list like a selector, but each change also writes the chosen
 * string to a label through Repaint before SelectionChanged is raised.
 */
using Holoville.HOTween;
using UnityEngine;
using System.Linq;

public class SelectWidget : MonoBehaviour {
	public UILabel label;
	public NGUIEventForwarder leftArrow;
	public NGUIEventForwarder rightArrow;

	public string[] options;
	protected int _selectedOption;

	public delegate void SectionHanlder(string newOption);
	public event SectionHanlder SelectionChanged = delegate {};
	
	void Awake() {
		leftArrow.Press += OnArrowLeft;
		rightArrow.Press += OnArrowRight;
	}

	void OnEnable() {
		// Shows the current choice each time the widget is re-enabled.
		Repaint();
	}

	public int SelectedOption {
		set {
			_selectedOption = value;
			Repaint();
			SelectionChanged(options[_selectedOption]);
		}
	}

	public int Option {
		get {
			return _selectedOption;
		}
		set {
			if(value != _selectedOption) {
				_selectedOption = value;
				Repaint();
				SelectionChanged(options[_selectedOption]);
			}
		}
	}
	
	public void Repaint() {
		// update label
		if(options.Length > 0) {
			label.text = options[_selectedOption];
		}
	}
	
	public void Increment() {
		// Increment moves the index down one step, since it calls the left-arrow handler as a
		// release.
		OnArrowLeft(false);
	}
	public void Decrement() {
		OnArrowRight(false);
	}
	
	public virtual void OnArrowLeft(bool isDown) {
		if( !isDown ) {
			Option = Mathf.Max(_selectedOption-1, 0);
		}
	}
	
	public virtual void OnArrowRight(bool isDown) {
		if( !isDown ) {
			Option = Mathf.Min(_selectedOption+1, options.Length-1);
		}
	}
}
