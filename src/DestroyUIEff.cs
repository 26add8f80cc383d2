/*
 * Destroys its game object once the longest UITweener on it has finished.
 */
using System;
using UnityEngine;

public class DestroyUIEff : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update()
	{
	}

	public void DestroyEff()
	{
		UITweener[] uis = transform.GetComponents<UITweener>();
		if (uis.Length > 0)
		{
			// Wait is the largest delay plus duration; e.g. tweens of 0.2+0.5 and 0+1.0 give 1.0.
			// With no tweeners, nothing is destroyed.
			float wait = uis[0].delay+uis[0].duration;
			for (int i=0; i<uis.Length; i++)
			{
				if(wait < uis[i].delay+uis[i].duration)
				{
					wait = uis[i].delay+uis[i].duration;
				}
			}
			UnityEngine.Object.Destroy(this.gameObject,wait);
		}
	}
}
