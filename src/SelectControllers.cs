/*
 * Holds an index into a GameObject array that two arrow forwarders step down or up, and raises
 * SelectionChanged with the object at the new index.
 */
using Holoville.HOTween;
using UnityEngine;
using System.Linq;

public class SelectControllers : MonoBehaviour {
	public NGUIEventForwarder leftArrow;
	public NGUIEventForwarder rightArrow;

	public GameObject[] options;
	protected int _selectedOption;

	public delegate void SectionHanlder(GameObject newOption);
	/// <summary>
	/// The empty handler lets the event be raised with no subscribers.
	/// </summary>
	public event SectionHanlder SelectionChanged = delegate {};
	
	void Awake() {
		leftArrow.Press += OnArrowLeft;
		rightArrow.Press += OnArrowRight;
	}

	void OnEnable() {
	}

	public int SelectedOption {
		// Unlike Option, this setter raises the event even when the index is unchanged.
		set {
			_selectedOption = value;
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
				SelectionChanged(options[_selectedOption]);
			}
		}
	}
	
	public void Increment() {
		OnArrowLeft(false);
	}
	public void Decrement() {
		OnArrowRight(false);
	}
	
	public virtual void OnArrowLeft(bool isDown) {
		if( !isDown ) {
			// At index 0, Max(-1, 0) gives 0, which equals the current value, so Option raises no
			// event.
			Option = Mathf.Max(_selectedOption-1, 0);
		}
	}
	
	public virtual void OnArrowRight(bool isDown) {
		if( !isDown ) {
			Option = Mathf.Min(_selectedOption+1, options.Length-1);
		}
	}
}
