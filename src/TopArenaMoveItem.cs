/*
 * Attaches a form id and a byte position to a scene object; its Start and Update do nothing.
 */
using UnityEngine;

public class TopArenaMoveItem : MonoBehaviour {

    [HideInInspector]
    public uint dwFormId;
    public byte pos;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
