/*
 * Holds a uid, hero, mount, label and shadow objects, a slot, flags and three vectors on a game
 * object; its Start and Update are empty.
 */
using UnityEngine;

public class TrailModelData : MonoBehaviour
{
    [HideInInspector] public ulong    uid;
    [HideInInspector] public GameObject heroModel;
    [HideInInspector] public GameObject label;
    [HideInInspector] public GameObject mountModel;
    [HideInInspector] public GameObject shadowModel;
    [HideInInspector] public bool IsBattle;
    [HideInInspector] public int pos;
    [HideInInspector] public bool failure;
    public Vector3 rotate;
    public Vector3 movePos;
    public Vector3 position;
    

    void Start()
    {
    }

    void Update()
    {
    }
}
