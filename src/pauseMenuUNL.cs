/*
 * Hides the pause menu object and all of its children.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseMenuUNL : MonoBehaviour
{
	public GameObject pauseMenu = null;

	public void desActivatePause()
	{
		pauseMenu.SetActiveRecursively(false);
	}
}
