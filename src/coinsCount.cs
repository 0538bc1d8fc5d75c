using UnityEngine;
using System.Collections;

// COINS OF THIS RUN
[System.Serializable]
public class coinsCount : MonoBehaviour
{
	public int coins = 0;
}
