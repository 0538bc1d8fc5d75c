/*
 * Sends taps in the active tab's list to its purchase buttons: one frame after Start it takes the
 * list from activeP's tab, then each frame it raycasts every child and calls clickMePU when a
 * press and its release land on the same button.
 */
using UnityEngine;
using System.Collections;

// LIST OF THE ACTIVE PESTANA: ITS TAPS GO TO THE PURCHASE BUTTONS WHILE NOTHING HOLDS THE FOCUS
[System.Serializable]
public class guiScrollList : MonoBehaviour
{
	public int focus = 0;
	public Transform mLista = null;
	activeP mActive = null;
	Camera storeCam = null;
	ButtonPU pressedPU = null;

	void Start ()
	{
		mActive = (activeP)GameObject.Find("activeP").GetComponent(typeof(activeP));
		storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
		StartCoroutine(setUpLista());
	}

	public IEnumerator setUpLista()
	{
		yield return null;
		mLista = ((BPestana)mActive.activePest.GetComponent(typeof(BPestana))).mLista;
	}

	void Update ()
	{
		bool down, up;
		Vector3 pos;
		// A nonzero focus, no list yet or a disabled store camera means the input is ignored.
		if(focus != 0 || mLista == null || !storeCam.enabled || !ButtonGUI.readInput(out down, out up, out pos)) return;

		ButtonPU hitPU = null;
		for(int i = 0; i < mLista.childCount; i++)
		{
			Collider col = (Collider)mLista.GetChild(i).GetComponent(typeof(Collider));
			RaycastHit hit;
			if(col != null && col.Raycast(storeCam.ScreenPointToRay(pos), out hit, 100f)) hitPU = (ButtonPU)mLista.GetChild(i).GetComponent(typeof(ButtonPU));
		}
		if(down) pressedPU = hitPU;
		if(up)
		{
			if(hitPU != null && hitPU == pressedPU) hitPU.clickMePU();
			pressedPU = null;
		}
	}
}
