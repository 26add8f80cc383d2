/*
 * Runs the help tab: init shows the user-centre panel, whose two buttons open the SDK account
 * centre and feedback, and the account-centre button is hidden for channels starting with certain
 * prefixes. ContactCustomerService builds a grid of contact entries from paired sprite and
 * localized name lists, and drops entries whose localized text has three characters or fewer.
 */
using UnityEngine;
using System.Collections.Generic;

public class FAQWndComponent : MonoBehaviour
{

    public GameObject item;
    public UIGrid grid;
    public UIScrollView scrollView;
    public GameObject ContactCustomerServiceObj;
    public GameObject UserCenterObj;
    /// <summary>
    /// Number of grid entries; InitItemCount recomputes it from the names left after filtering.
    /// </summary>
    private int itemCount=5;

	public GameObject memberCenterBtn;
	public GameObject customerServiceCenterBtn;

    private List<string> spriteNameList = new List<string>();
    private List<string> NameList = new List<string>();

    public void init()
    {
		showUserCenter();
    }
	private void showUserCenter()
	{
		ContactCustomerServiceObj.SetActive(false);
		UserCenterObj.SetActive(true);
		addListenner();
	}
	private void addListenner()
	{
		string txprefix = SDKProxy.GetSDKChannel();
		UIEventListener.Get(memberCenterBtn).onClick += OnclickMemcenterBtn;
		UIEventListener.Get(customerServiceCenterBtn).onClick += OnclickCuscenterBtn;
		// Channel IDs starting with any of these prefixes hide the member-centre button, leaving
		// only the feedback button.
		if (txprefix.StartsWith("txioskr")||txprefix.StartsWith("txgpkr")||txprefix.StartsWith("txgp1kr")||txprefix.StartsWith("txoskr")||txprefix.StartsWith("txios1kr")) {
			memberCenterBtn.SetActive(false);
		}
	}
	private void OnclickMemcenterBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
		Game.GetSDKProxy().OpenCenter();
	}
	private void OnclickCuscenterBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
		Game.GetSDKProxy().EnterFeedback();
	}
    private void ContactCustomerService()
    {
		UserCenterObj.SetActive(false);
        ContactCustomerServiceObj.SetActive(true);
        grid.transform.localPosition = new Vector3(-160, 55, 0);
        InitSpriteNameList();
        InitNameList();
        InitItemCount();
        // Children are created only on the first call; later calls just relabel them, and only
        // when the child count still equals itemCount.
        if (grid.transform.childCount == 0)
        {
            for (int i = 0; i < itemCount; i++)
            {
                GameObject itemObj = NGUITools.AddChild(grid.gameObject, item);                
            }
            InitItem();
            grid.Reposition();
        }
        else if (grid.transform.childCount == itemCount)
        {
            InitItem();
        }
    }

    /// <summary>
    /// Counts names longer than three characters and removes shorter ones together with the sprite
    /// at the same position, so both lists stay paired. Removal runs from the highest index down so
    /// that earlier removals do not shift the later indices.
    /// </summary>
    private void InitItemCount()
    {
        itemCount = 0;
        List<int> removeIndexList = new List<int>();
        for (int i = 0; i < NameList.Count; i++)
        {
            if (NameList[i].Length > 3)
            {
                itemCount++;
            }
            else
            {
                removeIndexList.Add(i);
            }
        }
        for (int i = removeIndexList.Count - 1; i >= 0; i--)
        {
            spriteNameList.RemoveAt(removeIndexList[i]);
            NameList.RemoveAt(removeIndexList[i]);
        }
    }

    private void InitSpriteNameList()
    {
        // Filled only when empty, so later opens keep the list as InitItemCount already filtered
        // it.
        if(spriteNameList.Count!=0)
        return;

        spriteNameList.Add("SG2_UI_BSet_youxiang");
        spriteNameList.Add("SG2_UI_BSet_qq");
        spriteNameList.Add("SG2_UI_BSet_weixin");
        spriteNameList.Add("SG2_UI_BSet_facebook");
        spriteNameList.Add("SG2_UI_BSet_baidutieba");
    }
    private void InitNameList()
    {
        if (NameList.Count != 0)
            return;

        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000025"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000027"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000026"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000039"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000040"));

    }
    /// <summary>
    /// Writes sprite i and name i onto grid child i; the grid must have at least itemCount
    /// children.
    /// </summary>
    private void InitItem()
    {
        for (int i = 0; i < itemCount; i++)
        {
            GameObject itemObj = grid.GetChild(i).gameObject;
            itemObj.GetComponent<UISprite>().spriteName = spriteNameList[i];
            itemObj.transform.GetChild(0).GetComponent<UILabel>().text = NameList[i];
        }
    }
}
