/*
 * Base for store buttons: a press and release on the button's own collider, seen through the store
 * camera, become clickMeBegin and then clickMeEnd or clickReset, which are empty here for
 * subclasses to fill. readInput is shared with guiScrollList, so both read touch or mouse the same
 * way.
 */
using UnityEngine;
using System.Collections;

// BASE OF THE STORE'S GUI BUTTONS: PRESS, RELEASE OR RESET FROM THE INPUT OF THE STORE CAMERA
[System.Serializable]
public class ButtonGUI : MonoBehaviour {

	Camera mCam = null;
	bool pressed = false;

	public virtual void Start () {}

	protected virtual void OnEnable()
	{
		CustomStart();
	}

	public void CustomStart()
	{
		// Needs an active object tagged storeCam with a Camera whenever this component becomes
		// enabled.
		mCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		pressed = false;
	}

	public virtual IEnumerator setInitPos()
	{
		yield return null;
	}

	public virtual void clickMeBegin() {}

	public virtual void clickMeEnd() {}

	public virtual void clickReset() {}

	public virtual void Main () {}

	public virtual void Update ()
	{
		bool down, up;
		Vector3 pos;
		if(!mCam.enabled || !readInput(out down, out up, out pos)) return;

		RaycastHit hit;
		bool onMe = ((Collider)GetComponent(typeof(Collider))).Raycast(mCam.ScreenPointToRay(pos), out hit, 100f);
		if(down && onMe)
		{
			pressed = true;
			clickMeBegin();
		}
		// pressed ties a release to an earlier press on this button; a release off the button
		// calls clickReset instead.
		if(up && pressed)
		{
			pressed = false;
			if(onMe) clickMeEnd();
			else clickReset();
		}
	}

	// PRESS AND RELEASE OF THIS FRAME: TOUCH ON ANDROID AND IPHONE, MOUSE ELSEWHERE
	public static bool readInput(out bool down, out bool up, out Vector3 pos)
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Touch touch = Input.touchCount > 0 ? Input.GetTouch(0) : new Touch();
			down = Input.touchCount > 0 && touch.phase == TouchPhase.Began;
			up = Input.touchCount > 0 && touch.phase == TouchPhase.Ended;
			pos = touch.position;
		}
		else
		{
			down = Input.GetMouseButtonDown(0);
			up = Input.GetMouseButtonUp(0);
			pos = Input.mousePosition;
		}
		return down || up;
	}
}
