/*
 * Every ten seconds, plays SpeIdle once with Idle queued after it, makes Idle the default clip,
 * and turns obj off and on again.
 */
using UnityEngine;

public class UIMainSceneelt : MonoBehaviour {
	public GameObject obj;
	public Animation mAnimation;
	// Use this for initialization 
	void Start () {
		InvokeRepeating("fiveSecondRun", 0.0f , 10f);
	}
	
	// Update is called once per frame 
	void Update () {
	
	}
	
	private void fiveSecondRun()
	{
		if(mAnimation== null||obj == null)
			return;
		mAnimation.Play("SpeIdle");
		mAnimation.PlayQueued("Idle");
		mAnimation.clip = mAnimation.GetClip("Idle");
		obj.SetActive(false);
		obj.SetActive(true);
	}
}
