/*
 * Plays the defeat presentation. Show activates the lose object, hides the two character
 * animations, starts the shield loop, switches the camera's move and rotate tween events back on
 * and shows the background. The end callback is stored; _playShieldLoopAnim runs these last
 * steps after a delay and then calls it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleResultLoseComponent : MonoBehaviour
{


	public delegate void ShowAnimEndCallBack();

	public GameObject loseObj;
	public Animation shieldObjAnim;
	public Animation shiAnim;
	public Animation baiAnim;
	public GameObject cameraObj;
	public GameObject bgObj;

	private iTweenEvent moveTweenEvent;
	private iTweenEvent rotateTweenEvent;

	private ShowAnimEndCallBack mCallBack;
	// Use this for initialization
	void Start()
	{
		// Restores the normal time scale so animations and WaitForSeconds delays run at real
		// speed.
		Time.timeScale = 1;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Show(ShowAnimEndCallBack callBack = null)
	{
		loseObj.SetActive(true);
		mCallBack = callBack;
		shiAnim.gameObject.SetActive(false);
		baiAnim.gameObject.SetActive(false);

		iTweenEvent[] iTweenEvents = cameraObj.GetComponents<iTweenEvent>();
		// Camera tween events are found by their tweenName; either one may be missing, hence the
		// null checks that follow.
		foreach (iTweenEvent iTween in iTweenEvents)
		{
			if (iTween.tweenName == "Move")
			{
				moveTweenEvent = iTween;
			}
			if (iTween.tweenName == "Rotate")
			{
				rotateTweenEvent = iTween;
			}
		}
		if (moveTweenEvent != null)
		{
			moveTweenEvent.enabled = false;
		}
		if (rotateTweenEvent != null)
		{
			rotateTweenEvent.enabled = false;
		}

		// The callback is called by the coroutine once the animations have started.
		StartCoroutine(_playShieldLoopAnim(0f));
	}

	private IEnumerator _playShieldLoopAnim(float delayTime)
	{
		// Waits delayTime before starting the loop, then waits another 0.2 s before enabling the
		// camera tweens and invoking the callback.
		yield return new WaitForSeconds(delayTime);
		shieldObjAnim.Play("Loop");
		yield return new WaitForSeconds(0.2f);
		if (moveTweenEvent != null)
		{
			moveTweenEvent.enabled = true;
		}
		if (rotateTweenEvent != null)
		{
			rotateTweenEvent.enabled = true;
		}
		bgObj.SetActive(true);

		if (mCallBack != null) {
			mCallBack();
		}
	}
}
