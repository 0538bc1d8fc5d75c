/*
 * AN EMPTY SERIALIZABLE UNITY COMPONENT WITH NO FIELDS OR METHODS.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ColocaPowerUP : MonoBehaviour
{
}
