/*
 * Shows a tip's text and grows its background by the label height beyond 20; when the fade-out
 * finishes, the tip destroys itself and tells the owning window to drop this text.
 */
using UnityEngine;


public class TextTipsComponent : MonoBehaviour 
{		
	public UILabel contentLabel;		
	public UISprite bgSprite;
	private ErrorCodeWndComponent mErrorCodeWndComp = null;
	public TweenAlpha fadeOut;

    private string mContent = string.Empty;

	/// <summary>
	/// 初始化
	/// </summary>
	private void Start() 
	{		
		if(fadeOut != null)
		{			
			fadeOut.AddOnFinished(this.TweenAlphaFinished);
		}
	}

	private void Update() 
	{
	
	}	
	
	public void ShowContent(string text, ErrorCodeWndComponent errorCodeWndComp = null)
	{
		mErrorCodeWndComp = errorCodeWndComp;
        mContent = text;

		if(contentLabel != null)
		{			
			contentLabel.text = text;
			
			if(bgSprite != null)
			{
				// Example: a label 60 high adds 40 to the background height.
				bgSprite.height += contentLabel.height - 20;
			}
		}
	}	
	
	public void TweenAlphaFinished()
	{				
		DestroyImmediate(this.gameObject);

		if(mErrorCodeWndComp != null)
		{
			mErrorCodeWndComp.RemovePopText(mContent);
			mErrorCodeWndComp.tempTextTipsObj = null;
		}
	}
}
