using UnityEngine;
using System.Collections;

// THE RUNNER
[System.Serializable]
public class FoxfRunnerUnl : MonoBehaviour
{
	/// <summary>
	/// WHEN TRUE THE GAME-OVER WINDOW RUNS THE CHRISTMAS TUTORIAL DIALOGS AND STORE STEP.
	/// </summary>
	public bool isNavidad = false; // CHRISTMAS TUTORIAL
}
