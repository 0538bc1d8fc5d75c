using UnityEngine;
using System.Collections;

// THE TWO TEXT LINES OF A MISSION
[System.Serializable]
public class localizeMissions
{
	public string line1 = "";
	public string line2 = "";
}
