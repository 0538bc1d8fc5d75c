// STAND-IN OF NGUI'S LABEL (UILabel): a component that holds its text; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
