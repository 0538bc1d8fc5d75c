using UnityEngine;
using System.Collections;

// LEVEL GENERATOR: THE TRACK PIECES ARE ITS CHILDREN
[System.Serializable]
public class RandomLevel02 : MonoBehaviour
{
	public void destroyTracks()
	{
		for(int i = transform.childCount - 1; i >= 0; i--) Destroy(transform.GetChild(i).gameObject);
	}
}
