/*
 * InitData shows this object and replays its position tween from the start, and OverMove hides it
 * again. Clone waits five seconds, then copies the template next to it with the given text in its
 * "Num" label and removes the copy three seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
public class UIBreakoutFly : MonoBehaviour {
	public TweenPosition pos;
	public GameObject Cloneobj;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	public void InitData()
	{
		gameObject.SetActive(true);
		// The tween factor is reset to 0 so PlayForward restarts from the beginning even after an
		// earlier play has finished.
		pos.tweenFactor = 0;
		pos.PlayForward();
		
	}
	public void Clone(string str)
	{
		StartCoroutine(IEnumeratorClone(str));
	}
	IEnumerator IEnumeratorClone(string str)
	{
		yield return new WaitForSeconds(5);
		if(Cloneobj!=null)
		{
			GameObject go= GameObject.Instantiate(Cloneobj.gameObject);
			// The copy takes the template's parent, scale and local position, so it appears
			// exactly where the template sits.
			go.transform.parent = Cloneobj.transform.parent;
			go.transform.localScale = Cloneobj.transform.localScale;
			go.transform.localPosition = Cloneobj.transform.localPosition;
			PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject,"Num").text = str;
			go.gameObject.SetActive(true);
			Destroy(go,3);
		}
	}
	public void OverMove()
	{
		gameObject.SetActive(false);
	}
}
