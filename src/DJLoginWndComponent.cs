/*
 * Prepares the login-choice panel on start. It activates the first channel object whose name
 * begins with the SDK channel and binds each login button to an SDK login whose type is parsed
 * from the button's name. Only the button matching the saved last login type keeps its label
 * visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class DJLoginWndComponent : MonoBehaviour {

	public List<GameObject> loginBtns;
	public List<GameObject> channelObjs;
	// Use this for initialization
	void Start () {
		int lastLoginType = 0;
		lastLoginType = PlayerPrefs.GetInt("DJLastLoginType", 0);

		for(int i = 0; i < channelObjs.Count; i++)
		{
			if(channelObjs[i].name.StartsWith(SDKProxy.GetSDKChannel()))
			{
				channelObjs[i].SetActive(true);
				break;
			}
		}

		for(int i = 0; i < loginBtns.Count; i++)
		{
			int loginType = 3;
			// A button name that is not an integer falls back to login type 3.
			if(!int.TryParse(loginBtns[i].name, out loginType)) loginType = 3;
			UIEventListener.Get(loginBtns[i]).onClick = delegate(GameObject go){
				Game.GetSDKProxy().LoginEx(loginType);
			};
			UILabel nameLabel = loginBtns[i].GetComponentInChildren<UILabel>();
			if(nameLabel != null)
			{
				if(lastLoginType != loginType)
				{
					nameLabel.gameObject.SetActive(false);
				}
				else
				{
					nameLabel.gameObject.SetActive(true);
				}
			}
		}
	}
}
