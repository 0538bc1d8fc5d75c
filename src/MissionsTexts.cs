using UnityEngine;
using System.Collections;

// MISSION TEXTS BY MISSION NUMBER
[System.Serializable]
public class MissionsTexts : MonoBehaviour
{
	public localizeMissions[] mText = new localizeMissions[0];
}
