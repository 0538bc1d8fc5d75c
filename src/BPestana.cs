/*
 * Tab button that switches which tab and list are in front, with the scene's activeP object
 * holding the current tab. Pressing darkens the tab. Releasing restores its grey, pushes the
 * previous tab back 2 units in z and shifts its list 200 units in x. This tab then becomes the
 * active one, restarts the scroll list's setup, comes forward 2 units and moves its own list back
 * by 200.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BPestana : ButtonGUI {

	public Transform mLista = null;
	activeP mActive = null;
	guiScrollList scrollTouch = null;
	Vector3 oldPos;

	// Use this for initialization
	public override void Start () 
	{
		// SPECIAL GET ACTIVE BOTOM OF PESTANA
		mActive = (activeP)GameObject.Find("activeP").GetComponent(typeof(activeP));
		scrollTouch = (guiScrollList)GameObject.Find("scrollTouch").GetComponent(typeof(guiScrollList));
		oldPos = this.transform.localPosition;
	}

	protected override void OnEnable()
	{
		CustomStart();

		// Waiting one frame lets Start record oldPos before it is applied on the first enable; on
		// later enables the tab returns to where it started.
		StartCoroutine(setInitPos());
	}

	public override IEnumerator setInitPos()
	{
		yield return null;
		this.transform.localPosition = oldPos;
	}
	
	public override void clickMeBegin()
	{
		Color auxS2 = new Color(0.25f, 0.25f, 0.25f,1.0f);
		this.transform.renderer.material.color = auxS2;
	}
	
	public override void clickMeEnd()
	{
		clickReset();
		
		Vector3 pos1;
		float auxf;
		
		// UNACTIVE PESTANA
		auxf = mActive.activePest.position.z + 2;
		pos1 = mActive.activePest.position;
		pos1.z = auxf;
		mActive.activePest.position = pos1;
		
		// If this tab is already active, these moves and the ones below cancel out (z +2 then -2,
		// x +200 then -200), so only the list setup is restarted.
		float aux12 = ((BPestana)mActive.activePest.GetComponent (typeof (BPestana))).mLista.position.x + 200;
		Vector3 pos12 = ((BPestana)mActive.activePest.GetComponent (typeof (BPestana))).mLista.position;
		pos12.x = aux12;
		((BPestana)mActive.activePest.GetComponent (typeof (BPestana))).mLista.position = pos12;
		
		
		// ACTIVE PESTANA
		mActive.activePest = this.transform;
		// activePest has to point at this tab before the next click, or the wrong tab would be
		// pushed back.
		scrollTouch.StartCoroutine(scrollTouch.setUpLista());
		
		auxf = this.transform.position.z - 2;
		pos1 = this.transform.position;
		pos1.z = auxf;
		this.transform.position = pos1;
		
		auxf = mLista.position.x - 200;
		pos12 = mLista.position;
		pos12.x = auxf;
		mLista.position = pos12;
	}
	
	public override void clickReset()
	{
		Color auxS2 = new Color(0.5f, 0.5f, 0.5f,1.0f);
		this.transform.renderer.material.color = auxS2;
	}

	public override void Main () {}
}
