using UnityEngine;
using System.Collections;

// THE ACTIVE PESTANA OF THE STORE
[System.Serializable]
public class activeP : MonoBehaviour
{
	public Transform activePest = null;
}
