using UnityEngine;

public class UIChainMove : MonoBehaviour {
    /// <summary>
    /// 移动的标志  
    /// </summary>
    public Vector3 MoveSignMax;
    /// <summary>
    /// 上下最大值
    /// </summary>
    public GameObject UpReferenceobj;
    public GameObject DownReferenceobj;

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if (gameObject.transform.position.y < DownReferenceobj.transform.position.y)
		{
			gameObject.transform.localPosition  += MoveSignMax;
		}
		if (gameObject.transform.position.y > UpReferenceobj.transform.position.y)
		{
			gameObject.transform.localPosition  -= MoveSignMax;
		}
	}
}
