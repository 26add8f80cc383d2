/*
 * Empty MonoBehaviour: its constructor, Start and Update contain no code.
 */
using UnityEngine;

public class SceneTravelBlack : MonoBehaviour {
 public SceneTravelBlack()
	{
		
	}

	void Start () {
	
	}
	

	void Update () {
	
	}
}
