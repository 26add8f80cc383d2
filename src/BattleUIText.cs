/*
 * Start initialises battleUI and subscribes OnChangeSpeed; Update then unsubscribes and releases
 * it on Q, or toggles visibility on V via mVisible.
 */
using UnityEngine;

public class BattleUIText : MonoBehaviour {

	public BattleUI battleUI;
	bool mVisible;

	public BattleUIText()
	{

	}

	void Start()
	{
		mVisible = true;
		battleUI.Init();
		battleUI.changeGameSpeedEvent += OnChangeSpeed;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Q))
		{
			battleUI.changeGameSpeedEvent -= OnChangeSpeed;
			battleUI.Release();
		}
		else if (Input.GetKeyDown(KeyCode.V))
		{
			// The flag is passed before it flips, so successive V presses send true, false, true.
			battleUI.SetActive(mVisible);
			mVisible = !mVisible;
		}
	}

	

	void OnChangeSpeed(int speed)
	{
		Debug.Log(speed);
	}
	
}
