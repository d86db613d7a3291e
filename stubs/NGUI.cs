// Stand-in for NGUI, which no registry serves: the widgets that the scripts use. NGUI tells a control
// that it is pressed or released with the "OnPress" message (true when down): the host sends it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text;
}
