/*
 * Popup that shows a localized notice from the given key; clicking the background closes it. Init
 * must be called so the widgets are found before the click listener is attached.
 */
using UnityEngine;

public class UI_HeroArmsUpgradeWnd : MonoBehaviour {
	
	private UILabel tips;
	private UISprite bg;
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	
	private void InitObj(string text)
	{
		this.tips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject,"Tips");
		
		bg = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"BG");
		tips.text = Game.GetLanguageByKey(text);
	}
	
	public void Init(string text)
	{
		InitObj(text);
		UIEventListener.Get(bg.gameObject).onClick = MSGClose;
	}
	
	private void MSGClose(GameObject go)
	{
		Game.GetUIManager().CloseWnd(HeroArmsUpGradeWnd.NAME);
	}
}
