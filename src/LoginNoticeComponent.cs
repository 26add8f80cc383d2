/*
 * Shows the login notice text held by ServerListProxy in a scroll view and closes the notice
 * window when the confirm button is clicked. ShowNotice copies the proxy's notice string into the
 * label, then resets the scroll view so the text starts from the top.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class LoginNoticeComponent : MonoBehaviour
{
	public UIButton sureBtn;
	public UILabel noticeContent;
	public UIScrollView scrollView;
	// Use this for initialization
	void Start ()
	{
		if(sureBtn != null)
		{
			UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
		}

		if(scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}

	public void ShowNotice()
	{
		ServerListProxy sl = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
		if(sl != null)
		{
			noticeContent.text = sl.loginNoticeStr;
			//显示完之后将原来的内容设置成false，当收到公告刷新协议的时候再置成true
			sl.loginNoticeLoaded = false;
		}

		if(scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}

	public void OnClickSureBtn(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.UI30,0);
		Game.GetUIManager().CloseWnd(LoginNoticeWnd.NAME);
	}
	
	public void OnClose()
	{
		
	}
	
	// Update is called once per frame
	public void Update ()
	{
		
	}
}
