/*
 * Carries a form ID and a slot position, with no behaviour of its own.
 */
using UnityEngine;

public class PeakednessMoveItem : MonoBehaviour {
    [HideInInspector]
    public uint dwFormId;
    public byte pos;

	void Start () {
	
	}

	void Update () {
	
	}
}
