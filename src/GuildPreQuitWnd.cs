/*
 * Holds two inspector-assigned buttons, confirm and cancel; no code here wires them, and Start and
 * Update are empty.
 */
using UnityEngine;

public class GuildPreQuitWnd : MonoBehaviour
{

    /// <summary>
    /// 确认按钮
    /// </summary>
    public GameObject confirmBtn;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public GameObject cancelBtn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
