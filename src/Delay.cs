/*
 * Hides its GameObject and the children at Start, then calls DelayFunc by name after delayTime
 * seconds to show them again.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
	public float delayTime = 1f;

	void Start()
	{
		gameObject.SetActiveRecursively(false);
		Invoke("DelayFunc", delayTime);
	}

	void DelayFunc()
	{
		gameObject.SetActiveRecursively(true);
	}
}
