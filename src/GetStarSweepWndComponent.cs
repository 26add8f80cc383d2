/*
 * Builds the list of rewards for the floors cleared so far and feeds it to a recycling grid of
 * rows. ShowIconListGetStar works out the last floor to count and sums each floor's ordinary
 * rewards, plus the premium rewards when the player's level is high enough. TestsWrapVod then
 * sizes the wrap in rows and hooks InitItemDataMainTest as its per-row callback. Each row call
 * lays out N icon slots and maps them onto one combined sequence: ordinary items at positions 0 to
 * Long1-1, then premium items, always starting on a fresh row. InitItemDataT fills one slot and
 * shifts premium rows down, recording each shift so a reused row can undo it. ShowIcon reuses or
 * creates the icon and sends its clicks to DealClickUIButton.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

//扫荡面板数据显示
public class GetStarSweepWndComponent : MonoBehaviour 
{
	public GameObject m_close;
	public GameObject m_close1;

	public UILabel m_layer;

	public int num = 0;
	public float line = 0;

	public PUIWrapContent wrap;
	
	/// <summary>
	/// Ordinary rewards summed across all counted floors, keyed by item id; cleared and rebuilt on
	/// every ShowIconListGetStar call.
	/// </summary>
	private Dictionary<int, IDCount> topDic = new Dictionary<int, IDCount>();
	/// <summary>
	/// Premium rewards summed the same way, filled only when the player's level reaches the limit.
	/// </summary>
	private Dictionary<int, IDCount> bottomDic = new Dictionary<int, IDCount>();
	private List<GameObject> itemList = new List<GameObject>();
	
	//常量
	private int officeNum;     //官衔数量
	private int heroNum;       //三国武将数量

	//改动开始
	protected int EachTypeNum = 0;            //每一行的个数
	protected int EachTypeSpacing = 0;        //每一列的间隔
	
	/// <summary>
	/// Ordinary rewards as a list, indexed by combined positions 0 to Long1-1 and read by
	/// InitListOnBranch2.
	/// </summary>
	protected List<IDCount> mListData1 = new List<IDCount>();   //存储数据
	/// <summary>
	/// Premium rewards as a list, indexed by combined position minus Long1 and read by
	/// InitListOnBranch1.
	/// </summary>
	protected List<IDCount> mListData2 = new List<IDCount>();   //存储数据
	
	/// <summary>
	/// Number of ordinary rewards; premium items start at this position in the combined sequence
	/// used by the row layout.
	/// </summary>
	public int Long1 = 0;

    /// <summary>
    /// Number of premium rewards; when it is zero the row background is hidden.
    /// </summary>
    public int Long2 = 0;
	
	/// <summary>
	/// Vertical offset: the row container is set to y = -TipsT, and the first row of premium items
	/// is moved down by it again.
	/// </summary>
	public float TipsT = 0;             //记录文本位置移动

	/// <summary>
	/// Extra downward shift per premium item position, applied at the start of each premium row: a
	/// row starting at premium item 5 moves down 5 * EachTipsT.
	/// </summary>
	public int EachTipsT = 0;
	//改动结束
	protected int EachTypeNumT = 0;
	/// <summary>
	/// Slots per row and horizontal slot spacing, copied from the wrap in TestsWrapVod; both must
	/// be set before any row callback runs.
	/// </summary>
	protected int EachTypeSpacingT = 0;

	public PUIWrapContent TestsWrap;
	
	//*****************主站
    //获取星座：显示目前已查看层数的奖励
    /// <summary>
    /// 显示物品列表
    /// </summary>
    public void ShowIconListGetStar()
    {
        // Must run before the wrap draws rows, since the row callbacks read the lists and counts
        // set here.
        GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
		
		bool isVIP = false;
		RoleBase roleBase = DBStore.instance.getRoleBase(154);
		int vipLimitLevel = 0;
		// A value that fails to parse leaves the limit at 0, so every player then counts as
		// qualifying.
		int.TryParse(roleBase.Value, out vipLimitLevel);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(playerProxy.playerBaseInfo.vipLevel >= vipLimitLevel)
		{
			isVIP = true;
		}
		
		//清除列表
        mListData1.Clear();
        mListData2.Clear();
		
		topDic.Clear();
		bottomDic.Clear();
		
        // By default only floors below the current one count; with current floor 1, maxFloor is 0,
        // nothing is summed and both lists stay empty.
        int maxFloor = proxy.mGetStarNowFloor - 1;
		
		//判断显示奖励的最大层数
		if(proxy.mGetStarNowFloor >= int.Parse(DBStore.instance.getRoleBase(155).Value))
		{
			maxFloor = proxy.mGetStarNowFloor;
		
			bool isLast = true;
			for(int i=0; i<proxy.mGetStarBaseInfo.vecMonster.Count; ++i)
			{
				//判断第四层是否打过
				if(proxy.mGetStarBaseInfo.vecMonster[i].unMosterStatus != (uint)SanGuo.Protocol.Protocol.MonterStatus.MONSTERSTATUSDEFEATED)
				{
					isLast = false;
				}
			}
			//如果都打完就显示当前层数
			if(!isLast)
			{
				maxFloor = proxy.mGetStarNowFloor - 1;
			}
		}
		
		m_layer.text = "[b][eac754]" + string.Format(Game.GetLanguageByKey("TowerTitle00015"), "[acd871] " + maxFloor.ToString() + " [-]");
		
		//显示扣前层数的奖励累计
		for(int floorNo=1; floorNo<=maxFloor; ++floorNo)
		{
			TowerNormalAward normalAward = DBStore.instance.getTowerNormalAward(floorNo);
			
			if(normalAward != null)
			{
				if(normalAward.WinAward != null)
				{
					foreach (IDCount idCount in normalAward.WinAward)
					{
						if(topDic.ContainsKey(idCount.id))
						{
							topDic[idCount.id].count += idCount.count;
						}
						else
						{
							// The copy is needed because the sum is added through the stored
							// object; storing the table's own entry would let later += write into
							// the award data itself.
							IDCount newIDCount = new IDCount();
							
							newIDCount.id = idCount.id;
							newIDCount.count = idCount.count;
							
							topDic[newIDCount.id] = newIDCount;
						}
					}
				}
				
				if(isVIP)
				{
					if(normalAward.VipAward != null)
					{
						foreach (IDCount idCount in normalAward.VipAward)
						{
							if(bottomDic.ContainsKey(idCount.id))
							{
								bottomDic[idCount.id].count += idCount.count;
							}
							else
							{
								IDCount newIDCount = new IDCount();
								
								newIDCount.id = idCount.id;
								newIDCount.count = idCount.count;
								
								bottomDic[newIDCount.id] = newIDCount;
							}
						}
					}
				}
			}
		}
		
		mListData1 = new List<IDCount>( topDic.Values );
		mListData2 = new List<IDCount>( bottomDic.Values );
		

		Long1 = mListData1.Count;
		Long2 = mListData2.Count;

		TestsWrapVod();
   }

    private void TestsWrapVod()
	{
		// Rows needed are ceil(Long1/N), at least one, plus ceil(Long2/N); N comes from
		// EachPageNum and must be nonzero. Example with N=5, Long1=7, Long2=3: 2 + 1 = 3 rows.
		TestsWrap = wrap;
		EachTypeNumT = TestsWrap.EachPageNum;
		EachTypeSpacingT = TestsWrap.EachPageSpacing;

		int Type = 0;

        //改动，wrap的个数计算
        if (Long1 <= EachTypeNumT && Long1 > 0) //总个数小于一个wrap内的总个数
        {
            Type++;//设置为一行
        }
        else if (Long1 % EachTypeNumT == 0)  //刚好可以被wrap整除
        {
            Type = Type + Long1 / EachTypeNumT;//以整数除法，则结果为0,使用系统偷懒的方法，借用了C++的余数一说
        }
        else//不能整除，多算了一行，不可以
        {
            Type = Type + (Long1 + (EachTypeNumT - Long1 % EachTypeNumT)) / EachTypeNumT;
        }
		
		// With no ordinary rewards one row is still reserved; InitItemDataMainTest uses row 0 as a
		// header-only row in that case.
		if(Type == 0)
		{
			Type += 1;
		}
		
        if (Long2 <= EachTypeNumT && Long2 > 0) //总个数小于一个wrap内的总个数
        {
            Type++;//设置为一行
        }
        else if (Long2 % EachTypeNumT == 0)  //刚好可以被wrap整除
        {
            Type = Type + Long2 / EachTypeNumT;//以整数除法，则结果为0,使用系统偷懒的方法，借用了C++的余数一说
        }
        else//不能整除，多算了一行，不可以
        {
            Type = Type + (Long2 + (EachTypeNumT - Long2 % EachTypeNumT)) / EachTypeNumT;
        }

		TestsWrap.maxNum = Type;
		
		TestsWrap.first = 0.4f;
		TestsWrap.updateItemCallback = InitItemDataMainTest;
		TestsWrap.Reset(false);
		// With two rows or fewer, scrolling is switched off; with more, it is switched on.
		if(TestsWrap.maxNum <= 2)
		{
			TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
    }

	//改动开始
    //改动！每一个item含有几个子物体等
    private void InitItemDataMainTest(GameObject item, int index)
	{
		// Each row has N slots: the Icon prototype is slot 0, and clones named Item0, Item1 and so
		// on are slots 1 to N-1.
		item.name = index.ToString();
		
		List<bool> dataList = new List<bool>();
		
		GameObject godOriginal = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/Icon").gameObject;
		GameObject godItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
		GameObject godBackground = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Background").gameObject;
		
		List<GameObject> listGod = new List<GameObject>();
		
		//初始化列表
		for(int i = 0; i < EachTypeNumT - 1; ++i)
		{
			dataList.Add(false);
		}

		//找到原型物体的父亲物体：父亲物体中还可能有生成物
		Transform iconParent = godOriginal.transform.parent;


		//寻找已经存在的子物体
		for(int j = 0; j < iconParent.childCount; ++j)
		{
			// Clones made on an earlier call are found by name and reused, so filling a row again
			// does not duplicate slots.
			GameObject godTemp = iconParent.GetChild(j).gameObject;

			for (int i = 0; i < EachTypeNumT; ++i)
			{

				if (godTemp.name == "Item" + i)
				{
					dataList[i] = true;
					listGod.Add(godTemp);
				}

			}

		}

		//生成第二个及其以后的
		for(int j = 0; j < dataList.Count; ++j)
		{
			// Missing clone j is copied from the prototype and placed (j+1)*spacing to its right;
			// with spacing 100, Item0 sits 100 units right of Icon.
			if(!dataList[j])
			{
				//把原图复制一份生成另外第二个物体
				GameObject godInit = GameObject.Instantiate(godOriginal);
				
				//赋予父节点
				godInit.transform.parent = godOriginal.transform.parent;

				//赋予坐标
				godInit.transform.localPosition = new Vector3(godOriginal.transform.localPosition.x + (j + 1) * EachTypeSpacingT, godOriginal.transform.localPosition.y, godOriginal.transform.localPosition.z);
				
				//修改比例
				godInit.transform.localScale = Vector3.one; 
				
				//给新物体命名
				godInit.name = "Item" + j;
				
				//标记为真
				dataList[j] = true;
				
				//记进生成物品的列表
				listGod.Add(godInit);


				
				//使其可点击
				BoxCollider[] box = godInit.gameObject.GetComponentsInChildren<BoxCollider>();
				
				foreach(BoxCollider boxCollider in box)
				{
					UIEventListener listener = UIEventListener.Get(boxCollider.gameObject);
				}
			}
		}

        //多背景初始化
		index = index * EachTypeNumT;
		//初始化坐标
		int heightY = 0;
        int.TryParse(item.GetComponent<UILabel>().text, out heightY);

        // index now holds the row's first combined position, for example 10 for row 2 with N=5.
        // This branch covers rows that start inside the ordinary list: slot 0 gets index, clone i
        // gets index+i+1, and a clone is hidden once its position reaches Long1, so premium items
        // never share a row with ordinary ones.
        if (index - Long1 + 1 <= 0)//Long1, Long2
        {
 
            if (Long1 == 0)
            {
                //只有贡献物品的时候，需要让其移走
                if (index == 0)
                {
					godBackground.SetActive(true);
                }
				
				PublicFunction.FindChildByNameInTager(godBackground, "LabelTOP").SetActive(true);

                //最上层的位置
                godItem.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                godItem.SetActive(false);
                godItem.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
                //背景
                godBackground.transform.localPosition = new Vector3(0, -100f + TestsWrap.itemSize.y, 0);
            }
            else
            {
				godItem.SetActive(true);
                InitItemDataT(godOriginal, index);
                for (int i = 0; i < listGod.Count; ++i)
                {
                    if (index + i + 1 >= Long1)
                    {
                        listGod[i].SetActive(false);
                    }
                    else
                    {
                        listGod[i].SetActive(true);
                        InitItemDataT(listGod[i], index + i + 1);
                    }
                }
            }
        }
		else if(index == 0 && Long1 == 0)
		{
            
			// Row 0 with no ordinary rewards holds only the background and bottom label. Its Item
			// is hidden and lifted by one row height, and the label stores the negated lift so
			// InitItemDataT can undo it when the row is reused.
			godBackground.SetActive(true);
			
			if(Long2 == 0)
            {
				PublicFunction.FindChildByNameInTager(godBackground, "LabelBOTTOM").SetActive(false);
            }
            else
            {
				PublicFunction.FindChildByNameInTager(godBackground, "LabelBOTTOM").SetActive(true);
            }

            //最上层的位置
            godItem.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
            godItem.SetActive(false);
            godItem.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
            //背景
            godBackground.transform.localPosition = new Vector3(0, -100f + TestsWrap.itemSize.y, 0);
        }
        else
        {
			
			
			// Premium rows. When the header row took row 0, one row's worth of positions is taken
			// back, so row 1 maps to position 0.
			if(Long1 == 0)
			{
				index -= EachTypeNumT;
			}
			// When the last ordinary row is partial, the start is shifted back by that row's
			// unused slots. Example with N=5, Long1=7: row 2 gives 10 - 5 + 2 = 7, the first
			// premium position, and row 3 gives 12.
			if(Long1 % EachTypeNumT != 0)
			{
				godItem.SetActive(true);
				InitItemDataT(godOriginal, index - EachTypeNumT + Long1 % EachTypeNumT);
				for (int i = 0; i < listGod.Count; ++i)
				{
					// Slots at or past Long1+Long2 are hidden in the last premium row.
					if (index - EachTypeNumT + Long1 % EachTypeNumT + i + 1 >= Long2 + Long1)
					{
						listGod[i].SetActive(false);
					}
					else
					{
						listGod[i].SetActive(true);
						InitItemDataT(listGod[i], index - EachTypeNumT + Long1 % EachTypeNumT + i + 1);
					}
				}
			}
			else
			{
				godItem.SetActive(true);
				InitItemDataT(godOriginal, index);
				for (int i = 0; i < listGod.Count; ++i)
				{
					if (index + i + 1 >= Long2 + Long1)
					{
						listGod[i].SetActive(false);
					}
					else
					{
						listGod[i].SetActive(true);
						InitItemDataT(listGod[i], index + i + 1);
					}
				}
			}
        }

        // With no premium rewards the background stays hidden, whatever the slots set.
        if (Long2 == 0) 
        {
            godBackground.SetActive(false);
        }

		// Every row call resets the row's parent to y = -TipsT.
		item.transform.parent.localPosition = new Vector3(0, -TipsT, 0);
		
    }

	//参考堆塔翻页
	private void InitItemDataT(GameObject item, int index)
	{

		//背景板判断
		GameObject godBackground = PublicFunction.GetComponentByLocalPath<Transform>(item.transform.parent.parent.gameObject, "Background").gameObject;

		// item is one slot, and its grandparent is the row that holds Background. The background
		// shows only on the slot holding the last ordinary item. LabelTOP rises one spacing per
		// started group of five, so Long1=7 gives y = -180 + 2*spacing + 40.
		if(index == Long1-1)
		{
			godBackground.gameObject.SetActive(true);
			GameObject labelTip = PublicFunction.FindChildByNameInTager(godBackground, "LabelTOP");

			if(labelTip!=null)
			{
				if(Long1%5==0)
				{
					labelTip.transform.localPosition = new Vector3(-290,-180 + (EachTypeSpacingT * (Long1 / 5)) +40,0);
				}
				else
				{
					labelTip.transform.localPosition = new Vector3(-290,-180 + (EachTypeSpacingT * (Long1 / 5 + 1)) +40,0);
				}
			}
		}
		else
		{
			godBackground.gameObject.SetActive(false);
		}

		if (index >= Long1)
        {
            // For a premium slot, index becomes its position within the premium list.
            index -= Long1;
            if (index % EachTypeNumT == 0)
            {
                int storedShift = 0;
                // Item's UILabel text stores the opposite of the shift last applied to it. Adding
                // that value back first returns Item and background to their unshifted place
                // before the new shift; without this, reusing a row would stack shifts.
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out storedShift);

                //向上计算需要移走的距离
                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, storedShift, 0);
                godBackground.transform.localPosition = godBackground.transform.localPosition + new Vector3(0, storedShift, 0);
                item.transform.parent.GetComponent<UILabel>().text = 0.ToString();

                int undoShift = 0;

                //如果只有蓝色物品，则需要移走上面的位置
                if (Long1 == 0)
                {
                    // When there are only premium items, they are lifted one row height to cover
                    // the row the header took.
                    item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, TestsWrap.itemSize.y, 0);
                    godBackground.transform.localPosition = godBackground.transform.localPosition + new Vector3(0, TestsWrap.itemSize.y, 0);

                    undoShift -= (int)TestsWrap.itemSize.y;
                }


                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, -TipsT, 0);
                godBackground.transform.localPosition = godBackground.transform.localPosition + new Vector3(0, -TipsT, 0);

                undoShift += (int)TipsT;

                //向下移动
                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, -(index * this.EachTipsT), 0);
				godBackground.transform.localPosition = godBackground.transform.localPosition + new Vector3(0, -(index * this.EachTipsT), 0);

                // undoShift ends as the negation of the total move. Example with TipsT=30,
                // EachTipsT=20, premium position 5 and some ordinary rewards: the row moves down
                // 130 and 130 is stored.
                undoShift += index * this.EachTipsT;

                item.transform.parent.GetComponent<UILabel>().text = undoShift.ToString();
            }

            this.InitListOnBranch1(item, index);
        }
		else
        {
            // Ordinary rows only undo any shift left over from an earlier premium use of the same
            // row.
            if (index % EachTypeNumT == 0)
            {
                int storedShift = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out storedShift);

                //向上计算需要移走的距离
                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, storedShift, 0);
				godBackground.transform.localPosition = godBackground.transform.localPosition + new Vector3(0, storedShift, 0);
                item.transform.parent.GetComponent<UILabel>().text = 0.ToString();
            }

            this.InitListOnBranch2(item, index);
        }

        //画上号数
        item.GetComponent<UILabel>().text = index.ToString();

	}
	
	//四行共享了两套数据
	//设置列表的分支1
    private void InitListOnBranch1(GameObject item, int index)
	{
		// Premium slot: reads mListData2 at the premium-list position.
		GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon").gameObject;
		ShowIcon(iconPar, mListData2[index].id, IconType.ItemIcon, mListData2[index].count); 
	}
	//设置列表的分支2
	private void InitListOnBranch2(GameObject item, int index)
	{
		// Ordinary slot: reads mListData1 at the combined position.
		GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon").gameObject;
		ShowIcon(iconPar, mListData1[index].id, IconType.ItemIcon, mListData1[index].count); 
	}
   
    /// <summary>
    /// Keeps at most one icon under iconPar. A child named IconPrefab(Clone) is handed back to the
    /// resource manager to be refilled, every other child is destroyed, and a new icon is requested
    /// only when none was found.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
	{
		GameObject icon = null;
        
		Transform iconParTransform = iconPar.transform;
		
        bool foundIcon = false;

        for (int i = iconParTransform.childCount - 1; i >= 0; i--)
        {
            GameObject tempObj = iconParTransform.GetChild(i).gameObject;
			
            if(tempObj.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(tempObj, heroId, iconType, (int)BaseProperty.Level, IconSize.Fine);
				
                foundIcon = true;
            }
            else
            {
                NGUITools.Destroy(tempObj);
            }
        }

        if (!foundIcon)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, (int)BaseProperty.Level, IconSize.Fine);
        }


        if (icon != null)
        {
            BoxCollider boxCollider = icon.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }

            Transform iconTF = icon.transform;
			iconTF.parent = iconPar.transform;
			iconTF.localPosition = Vector3.zero;
            iconTF.localRotation = Quaternion.identity;
			iconTF.localScale = new Vector3(0.95f, 0.95f, 0.95f);

            // This name is what the reuse check above looks for the next time the slot is filled.
            icon.name = "IconPrefab(Clone)";
            icon.GetComponent<UIIconManager>().SetIconCount(count);

			UIEventListener listener = UIEventListener.Get(boxCollider.gameObject); 
			listener.onClick = DealClickUIButton; 
        }
	}
	
	private void DealClickUIButton(GameObject obj)
	{
		// Only objects carrying UIIconManager react: the click plays a UI sound and opens the tip
		// for the icon's tid through VIPProxy.
		if(obj.GetComponent<UIIconManager>() != null)
		{
			Game.GetAudioManager().PlayUIAudio(700039, 0);
			
			VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			vipProxy.OpenTipById(obj.GetComponent<UIIconManager>().tid);
			
		}
	}

	//改动结束
}
