/*
 * Shows one received system mail in a popup and lets the player claim its attachments.
 * ShowMailItem fills the sender, title, date and body, and InitPropsList lays out the attachment
 * slots. The wrap list calls back into InitItemDataMain, whose coroutine fills each row, and each
 * filled slot is recorded in itemList. Claiming runs a bag-space check, sends the read or receive
 * request, hides the popup and hands the slot positions to the collect animation. When that
 * animation ends, rewardAnimCallBack closes the mail window if lastOver was set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class PrizeMailItemComponent : MonoBehaviour 
{
    public UILabel title;
    public UILabel date;
    public UILabel detail;
    public UILabel senderName;
    public UIButton receivePrizeBtn;
    public GameObject spaceClose;
    public GameObject prizeItemAttachObj;
    [HideInInspector]
    public bool lastOver;

	ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
	List<GameObject> itemList = new List<GameObject>();

    private NGTMailEntity prizeMailItem;
    private bool isAwardEmpty;
    private uint artifactCount;
    /// <summary>
    /// Attachment count. The row coroutine uses it as the upper bound when it decides which slots
    /// to hide.
    /// </summary>
    public int num;
    public float line;
    public PUIWrapContent wrap;

	/// <summary>
	/// Slots per wrap row and the horizontal gap between them. Both are copied from the wrap in
	/// InitPropsList.
	/// </summary>
	protected int EachTypeNum;
	protected int EachTypeSpacing;

	/// <summary>
	/// Attachments of the mail on show. Slot index i in the wrap maps to mListData[i].
	/// </summary>
	protected List<NGTMailAttach> mListData = new List<NGTMailAttach>();

    void Start() 
    {
		UIEventListener.Get(receivePrizeBtn.gameObject).onClick += OnClickRecveivePrizeBtn;
		UIEventListener.Get(spaceClose).onClick = OnClickSpaceClose;	
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Text and attachments are filled only for FIXED mails, but the claim button label is set for
    /// every mail. Call this before the player can press the button, because the click handler
    /// reads prizeMailItem and artifactCount.
    /// </summary>
    public void ShowMailItem(NGTMailEntity item)
    {

        prizeMailItem = item;
        if (item.type == (uint)MailProxy.MailType.eSystem)
        {
            // A TemplateText bit in the tag means the info bytes hold a template ID plus
            // parameters, and the text comes from the Email table. Otherwise the info bytes hold
            // literal sender, title and body.
            if ((item.tag & (uint)MailProxy.MailTag.eTemplate) != 0)
            {
                NGTMailTemplate template = new NGTMailTemplate();
                CommonFunc.ReadMSGByStream<NGTMailTemplate>(template, item.info);
                Email tempmail = DBStore.instance.getEmail(template.templateID);
                List<NGTMailParameter> parameters = template.parameters;
                if (tempmail != null)
                {
                    senderName.text = "[b]" + Game.GetLanguageByKey(tempmail.SenderName);
                    title.text = "[b]" + Game.GetLanguageByKey(tempmail.Titile);

                    string clientRule = tempmail.ClientRule;
                    string content = Game.GetLanguageByKey(tempmail.Content);

                    detail.text = "[b]" + AnalysisMailDescribe(tempmail, parameters);
                }
            }
            else
            {
                NGTMailText template = new NGTMailText();
                CommonFunc.ReadMSGByStream<NGTMailText>(template, item.info);
                senderName.text = "[b]" + Game.GetLanguageByKey(template.senderName);
                title.text = "[b]" + Game.GetLanguageByKey(template.title);
                detail.text = "[b]" + template.body;
            }
            // The server timestamp is converted to local time before formatting. For example, it
            // shows as 2024/03/05.
            System.DateTime date1 = CommonDefine.SeverTimeCDate((long)item.time);
            date1 = date1.ToLocalTime();
            date.text = "[b]" + date1.ToString("yyyy/MM/dd");
           

            // Moves the attachment list down by the body's rendered height so it starts just under
            // the text.
            wrap.transform.localPosition = new Vector3(0, -detail.localSize.y, 0);
            this.InitPropsList(item.attachs);
        }
        else
        {
            this.itemList.Clear();
            mListData = new List<NGTMailAttach>();
            this.artifactCount = 0;
        }
        

        // 附件为空
        if (item.attachs == null || item.attachs.Count < 1)
        {
            // With no attachments the button shows the LoginUI0016 text, otherwise the MailUI0002
            // text. Either way, clicking it still sends a mail operation.
            isAwardEmpty = true;
            receivePrizeBtn.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("LoginUI0016");     
        }
        else
        {
            isAwardEmpty = false;
            receivePrizeBtn.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("MailUI0002"); 
        }
    }

    /// <summary>
    /// The artifact bag check comes first, so a full bag only shows an error and sends nothing. The
    /// request type is kRead only when the tag equals ReadReward exactly; any other tag, including
    /// combined bits, sends kRecv. The kDelete initial value is always overwritten.
    /// </summary>
    public void OnClickRecveivePrizeBtn(GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(AudioConst.UI_MAIL_PICK_UP);

        if (this.IsBagFull((int)this.artifactCount))
        {
            return;
        }

        MailProxy proxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;

        MailProxy.MailOperateType type = MailProxy.MailOperateType.kDelete;
        if (prizeMailItem.tag == (uint)MailProxy.MailTag.eDeleteOnRead)
        {
            type = MailProxy.MailOperateType.kRead;
        }
        else
        {
            // 邮件领取  kRecv
            type = MailProxy.MailOperateType.kRecv;
        }

        proxy.SendReqOperateMail(type, prizeMailItem.id);

        // The popup is hidden before the animation starts. The animation reads the world positions
        // of the slots already recorded in itemList.
        NGUITools.SetActive(base.gameObject, false);

        this.ShowGetRewardAnim();
    }

	void OnClickSpaceClose(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.UI_GENERIC_CANCEL);

		gameObject.SetActive(false);
	}

	void rewardAnimCallBack()
	{
		if(lastOver)
		{
			Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME, false);
		}
	}

    #region 解析邮件信息

    /// <summary>
    /// 解析邮件正文
    /// 词典映射解析
    /// </summary>
    private string AnalysisMailDescribe(Email tempmail, List<NGTMailParameter> parameters)
    {
        // With a ClientRule such as "Level/Number,Arena/ReadTable_Arena", each rule names a
        // placeholder and how to fill it. For example, parameter Level="12" turns "{Level}" into
        // "12". A non-numeric value parses to 0. VIPLevel 0 removes the placeholder.
        string letterDescribe = Game.GetLanguageByKey(tempmail.Content);
        if (!string.IsNullOrEmpty(tempmail.ClientRule))
        {
           
            List<SplitRules> rules = new List<SplitRules>();
            // Each comma-separated entry is split on '/' into mask, the placeholder name, and
            // value, the fill kind.
            string[] tag = tempmail.ClientRule.Split(',');
            for (int i = 0; i < tag.Length; i++)
            {
                SplitRules tempRule = new SplitRules();
                string[] ss = tag[i].Split('/');
                tempRule.mask = ss[0];
                tempRule.value = ss[1];
                rules.Add(tempRule);
            }

            foreach (SplitRules item in rules)
            {
                foreach (NGTMailParameter p in parameters)
                {
                    // Parameters are matched to rules by exact name. A rule with no matching
                    // parameter leaves its "{mask}" text in place.
                    if (p.name.Equals(item.mask))
                    {
                        int value = 0;
                        int.TryParse(p.value, out value);

                        string name = string.Empty;
                       
                            name = "{" + item.mask + "}";

                        if (item.value.Equals("Number"))
                        {
                            if (item.mask.Equals("VIPLevel")&&value==0)
                            {
                                letterDescribe = letterDescribe.Replace(name,string.Empty);
                            }
                            else
                            {
                                letterDescribe = letterDescribe.Replace(name, value.ToString());
                            }
                        }
                        else if (item.value.Equals("String"))
                        {
                            if (p.value != null)
                                letterDescribe = letterDescribe.Replace(name, p.value);
                        }
                        else
                        {
                            // ReadTable_Arena|CampGrain|Task|KickOutReason|Pay
                            string prefix = item.value.Substring(0, 10);
                            if (prefix.Equals("ReadTable_"))
                            {
                                string[] tableParts = item.value.Split('_');
                                if (tableParts[1].Equals("Arena"))
                                {
                                    Arena Pakarena = DBStore.instance.getArena(value);
                                    if (Pakarena != null)
                                    {
                                        letterDescribe = letterDescribe.Replace(name, Game.GetLanguageByKey(Pakarena.Name));
                                    }
                                }
                                else if (tableParts[1].Equals("CampGrain"))
                                {
                                    CampGrain Pakgrain = DBStore.instance.getCampGrain(value);
                                    if (Pakgrain != null)
                                    {
                                        letterDescribe = letterDescribe.Replace(name, Game.GetLanguageByKey(Pakgrain.GrainName));
                                    }
                                }
                                else if (tableParts[1].Equals("Task"))
                                {
                                    Task Pakgrain = DBStore.instance.getTask(value);
                                    if (Pakgrain != null)
                                    {
                                        letterDescribe = letterDescribe.Replace(name, Game.GetLanguageByKey(Pakgrain.TaskName));
                                    }
                                }
                                else if (tableParts[1].Equals("KickOutReason"))
                                {
                                    KickOutReason Pakgrain = DBStore.instance.getKickOutReason(value);
                                    if (Pakgrain != null)
                                    {
                                        letterDescribe = letterDescribe.Replace(name, Game.GetLanguageByKey(Pakgrain.Language));
                                    }
                                }
                                else if (tableParts[1].Equals("Pay"))
                                {
                                    Pay Pakgrain = DBStore.instance.getPay(value);
                                    if (Pakgrain != null)
                                    {
                                        letterDescribe = letterDescribe.Replace(name, Game.GetLanguageByKey(Pakgrain.NameID));
                                    }
                                }
								else if (tableParts[1].Equals("GuildBattleCity"))
								{
									GuildBattleCity tGuildBattleCity = DBStore.instance.getGuildBattleCity(value);
									if (tGuildBattleCity != null)
									{
										letterDescribe = letterDescribe.Replace(name, Game.GetLanguageByKey(tGuildBattleCity.CityNameLangId));
									}
								}
                                else if (tableParts[1].Equals("PeakArena"))
                                {
                                    PeakArena pp = DBStore.instance.getPeakArena(value);
                                    if (pp != null)
                                    {
                                        letterDescribe = letterDescribe.Replace(name, Game.GetLanguageByKey(pp.Name1));
                                    }
                                }           
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Without a ClientRule, each parameter whose name appears in the text replaces
            // "{name}" with its raw value, with no number or table handling.
            List<string> strs = new List<string>();
            List<string> alls = new List<string>();
            foreach (NGTMailParameter par in parameters)
            {
                if (letterDescribe.Contains(par.name))
                {
                    letterDescribe = letterDescribe.Replace("{" + par.name + "}", par.value);
                }
            }
        }
        return letterDescribe;
    }


    private class SplitRules
    {
        public string mask;
        public string value;
    }

    #endregion

	private void InitItemDataMain(GameObject item, int index)
	{
		StartCoroutine(InitItemDataMaintest(item, index));
	}

	/// <summary>
	/// Fills one wrap row. The "Item" child is the template for slot 0, and siblings named Item0,
	/// Item1 and so on are the other slots. Missing slots are cloned from the template, each
	/// shifted right by (i+1)*EachTypeSpacing.
	/// </summary>
	private IEnumerator InitItemDataMaintest(GameObject item, int index)
	{
		List<bool> intlist = new List<bool>();
		GameObject items = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;
		List<GameObject> objlist = new List<GameObject>();
		for (int i = 0; i < EachTypeNum - 1; i++)
		{
			intlist.Add(false);
		}
		Transform tran = items.transform.parent;
		for (int i = 0; i < tran.childCount; i++)
		{
			GameObject tobj = tran.GetChild(i).gameObject;
			for (int j = 0; j < EachTypeNum; j++)
			{
				if (tobj.name == "Item" + j)
				{
					tobj.SetActive(false);
					intlist[j] = true;
					objlist.Add(tobj);
				}
			}
		}
		// In a Unity coroutine, yielding a plain number waits one frame. Here it lets the hidden
		// slots settle before clones are made.
		yield return 0.0001;
		for (int i = 0; i < intlist.Count; i++)
		{
			if (intlist[i] == false)
			{
				GameObject clone = Object.Instantiate<GameObject>(items);
				clone.transform.parent = items.transform.parent;
				clone.transform.localPosition = new Vector3(items.transform.localPosition.x + (i + 1) * this.EachTypeSpacing, items.transform.localPosition.y, items.transform.localPosition.z);
				clone.transform.localScale = Vector3.one;

				clone.name = "Item" + i.ToString();
				intlist[i] = true;
				objlist.Add(clone);
			}
		}
		// The row index becomes the first attachment index. For example, with EachTypeNum 3, row 2
		// starts at attachment 6: the template shows 6 and the extra slots show 7 and 8.
		index = index * EachTypeNum;
		InitItemData(items, index);
		items.SetActive(false);
		yield return 0.0001;
		items.SetActive(true);
		for (int i = 0; i < objlist.Count; i++)
		{
			// Slots past the last attachment stay hidden. The others are re-enabled one per frame,
			// then filled.
			if (index + i + 1 >= num)
			{
				objlist[i].SetActive(false);
			}
			else
			{
				objlist[i].SetActive(false);
				yield return 1;
				objlist[i].SetActive(true);
				InitItemData(objlist[i], index + i + 1);
			}
		}
	}
	
	/// <summary>
	/// Counts, toward artifactCount, the units of attachments whose item-table ItemType is 11.
	/// Coins and unknown IDs add nothing. It also sizes the wrap and decides whether scrolling is
	/// needed.
	/// </summary>
	void InitPropsList(List<NGTMailAttach> attach)
	{
		this.itemList.Clear();
		mListData = attach;
        this.artifactCount = 0;
        foreach(NGTMailAttach item in attach)
        {
            Item dbItem = DBStore.instance.getItem((int)item.tid);
            if (dbItem != null && dbItem.ItemType == 11)
            {
                this.artifactCount += item.count;
            }
        }
		num = mListData.Count;
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;

		// Row count is num divided by EachTypeNum, rounded up. For example, 7 attachments with 3
		// per row gives (7+2)/3 = 3 rows, 6 gives 2 and 0 gives 0.
		if (num % EachTypeNum == 0)
		{
			wrap.maxNum = num / EachTypeNum;
		}
		else
		{
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		}

		if (num <= EachTypeNum && num > 0)
			wrap.maxNum = 1;

		wrap.first = 0;

		Transform trans = wrap.transform;
		for (var i = 0; i < trans.childCount; i++)
		{
			GameObject row = trans.GetChild(i).gameObject;
			// Moves every existing row far off view before the wrap is reset, so stale rows from
			// an earlier mail are not seen.
			row.transform.localPosition = new Vector3(5000, 0, 0);
		}
		wrap.updateItemCallback = this.InitItemDataMain;
		wrap.Reset(false);
        // Estimated content height is the body height plus 130 per row of three. For example, a
        // 200 body and 7 attachments gives 200+260+130 = 590. Scrolling is switched on only at 400
        // or more.
        float height = detail.localSize.y;
        height += (mListData.Count / 3) * 130;
        if (mListData.Count % 3 != 0)
        {
            height += 130;
        }
        if (height < 400)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
      
	}

	/// <summary>
	/// Also records the slot in itemList. ShowGetRewardAnim pairs itemList[i] with mListData[i] to
	/// get each reward's start position.
	/// </summary>
	private void InitItemData(GameObject item, int index)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			if (itemList[i] == item)
			{
				itemList[i] = null;
			}
		}
		while (itemList.Count <= index)
		{
			itemList.Add(null);
		}
		itemList[index] = item;
		NGTMailAttach attach = mListData[index];

        item.GetComponent<MailAwardItem>().InitItemData(attach);
	}

	/// <summary>
	/// Only attachments with a recorded slot are animated. Type 0 is an item-table ID and type 1 a
	/// coin-table ID; IDs in neither table are skipped. With no attachments, the end callback runs
	/// at once.
	/// </summary>
	private void ShowGetRewardAnim()
	{
		if (mListData.Count > 0)
		{
			ErrorCodeWnd.ItemCoinCollect collect = new ErrorCodeWnd.ItemCoinCollect();
			collect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
			collect.useItemPos = true;
			collect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
			collect.playItemScale = false;
            collect.playEndCallBack = rewardAnimCallBack;

			for (int i = 0; i < mListData.Count; i++)
			{
				if(i < itemList.Count && itemList[i] != null)
				{
					ErrorCodeWnd.ItemCoinCollectInfo info = new  ErrorCodeWnd.ItemCoinCollectInfo();
					
					if(DBStore.instance.getItem((int)mListData[i].tid) != null)
					{
						info.type = 0;
					}
					else if(DBStore.instance.getCoin((int)mListData[i].tid) != null)
					{
						info.type = 1;
					}
					else
					{
						continue;
					}
					
					info.tid = mListData[i].tid;
					info.count = (int)mListData[i].count;
				    info.pos = itemList[i].transform.position;
					info.localScale = itemList[i].transform.localScale;
					
					collect.collects.Add(info);
				}
			}
			
			(Facade.Instance as Facade).SendNotification(NotificationDefine.PLAY_ADD_ITEM_COIN_ANIM, collect);
		}
        else
        {
            rewardAnimCallBack();
        }
	}

    /// <summary>
    /// 判断背包是否不足
    /// </summary>
    /// <param name="needCount">需要空间大小</param>
    /// <returns></returns>
    private bool IsBagFull(int needCount)
    {
        RoleBase bagMaxNumTemplate = DBStore.instance.getRoleBase(171);
        int maxBagSize = 0;
        if (bagMaxNumTemplate != null)
        {
            int.TryParse(bagMaxNumTemplate.Value, out maxBagSize);
        }
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        if ((maxBagSize - proxy.BagArtufactDic.Count) < needCount)
        {
            Facade.Instance.SendNotification(
                NotificationDefine.NOTE_UI_SHOW_ERRER_CODE_MSG,
                Game.GetLanguageByKey("Artifact00115")
                );
            return true;
        }
        return false;
    }

    
}
