using UnityEngine;
using System.Collections;

// A MISSION: ITS NUMBER, TIMES COMPLETED AND DIFFICULTY (1-5)
[System.Serializable]
public class genericMision
{
	public int num = 0;
	public int numCompletado = 0;
	public int dificult = 1;
}
