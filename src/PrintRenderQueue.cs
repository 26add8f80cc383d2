/*
 * A MonoBehaviour whose Start and Update methods contain no statements.
 */
using UnityEngine;

public class PrintRenderQueue : MonoBehaviour 
{
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
