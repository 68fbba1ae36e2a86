/*
 * Stand-in for the outside first-person player asset: only the instance and the hit points the
 * scripts of src/ read and change.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public static FPSPlayer instance;
	public float hitPoints = 100;

	void Awake()
	{
		instance = this;
	}
}
