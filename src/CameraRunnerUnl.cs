using UnityEngine;
using System.Collections;

// THE CAMERA THAT FOLLOWS THE RUNNER
[System.Serializable]
public class CameraRunnerUnl : MonoBehaviour
{
	public float distanceRunned = 0f;
}
