/*
 * Draws one required-item cell: the item or hero-fragment icon, a coloured count text, and a tip
 * on click. An empty icon string shows a blank framed cell instead. tid is kept so the click
 * handler knows which item to describe.
 */
using UnityEngine;

public class UI_ExceedItem : MonoBehaviour {
	
	public Transform icon;
	public UISprite iconBg;
	public UILabel sum;
	public UISprite iconFrame;
	GameObject go;
	[HideInInspector]
	public int tid;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SetExceedItemData(ExceedItemData itemData)
	{
		tid = itemData.tid;
		if(itemData.icon!=string.Empty)
		{
			// ItemType 4 gets the hero-fragment icon style; every other type gets the plain item
			// icon. Both are placed at 0.9 scale under icon.
			if(SanGuo.DB.DBStore.instance.getItem(itemData.tid).ItemType==4)
			{
			go = Game.GetResourceManager().GetIconByKey (go,itemData.tid,IconType.HeroDebrisIcon,10,IconSize.Fine);
			go.transform.parent = icon.transform;
			go.transform.localPosition = Vector3.zero;
				go.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			}
			else
			{
				go = Game.GetResourceManager().GetIconByKey (go,itemData.tid,IconType.ItemIcon,10,IconSize.Fine);
			
				go.transform.parent = icon.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			}
			icon.gameObject.SetActive(true);
				
			// The text reads maxSum/sum. With maxSum 5 and sum 8 it is red "5/8"; with sum 3 it is
			// green "5/3".
			if(itemData.sum>itemData.maxSum)
			{
				sum.text = "[fe0100]"+itemData.maxSum.ToString() + "/" + itemData.sum.ToString()+"[-]";
			}
			else
			{
				sum.text = "[65ff01]"+itemData.maxSum.ToString() + "/" + itemData.sum.ToString()+"[-]";
			}
			
			sum.gameObject.SetActive(true);
			
			iconBg.gameObject.SetActive(false);
			iconFrame.gameObject.SetActive(false);
			
			
			// The listener goes on the fetched icon, so only the icon opens the tip.
			UIEventListener.Get(go).onClick = MSGItemTipe;
			
		}
		else
		{
			icon.gameObject.SetActive(false);
			iconBg.gameObject.SetActive(true);
			iconFrame.gameObject.SetActive(true);
			
			iconFrame.color = new Color32(255,255,255,255);
			
			sum.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Stars 1 and 2 share white. Any star outside 1–5 returns the initial default value; ItemBg
	/// below does the same.
	/// </summary>
	private Color32 ItemBgColor(int star)
	{
		Color32 showColor = new Color32();
		
		switch(star)
		{
		case 1:
			showColor = new Color32(255,255,255,255);
			break;
		case 2:
			showColor = new Color32(255,255,255,255);
			break;
		case 3:
			showColor = new Color32(114,255,0,255);
			break;
		case 4:
			showColor = new Color32(0,181,255,255);
			break;
		case 5:
			showColor = new Color32(255,0,255,255);
			break;
		}
		
		return showColor;
	}
	
	private string ItemBg(int star)
	{
		string bg = string.Empty;
		
		switch(star)
		{
		case 1:
			bg = "SG_UI_BGeneral_HeadD_bai";
			break;
		case 2:
			bg = "SG_UI_BGeneral_HeadD_bai";
			break;
		case 3:
			bg = "SG_UI_BGeneral_HeadD_lv";
			break;
		case 4:
			bg = "SG_UI_BGeneral_HeadD_lan";
			break;
		case 5:
			bg = "SG_UI_BGeneral_HeadD_zi";
			break;
		}
		
		return bg;
	}
	
	void MSGItemTipe(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001,0);
		ErrorCodeWnd.ShowItemGetTips(tid);
	}
}
