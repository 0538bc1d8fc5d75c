using UnityEngine;
using System.Collections;

// BASE OF THE STORE'S PURCHASE BUTTONS: guiScrollList CALLS clickMePU WHEN ONE OF ITS LIST IS TAPPED
[System.Serializable]
public class ButtonPU : MonoBehaviour
{
	protected virtual void Start () {}

	public virtual void Update () {}

	public virtual void clickMePU() {}

	public virtual IEnumerator purchase()
	{
		yield break;
	}

	public virtual void Main() {}
}
