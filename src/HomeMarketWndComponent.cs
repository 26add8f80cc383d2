/*
 * Drives a resource exchange panel: the player picks one resource to give on the left and a
 * different one to receive on the right, sizes the amount with a slider, and confirms to send a
 * request through HomeProxy. Start wires the click handlers, then loads two HomeBase rows: an
 * exchange ratio and a minimum trade amount. Selection state lives in curTypeL and curTypeR, and
 * only when both are set does canTrading enable confirm and seed the amounts. After that, Update
 * recomputes the amounts from the slider every frame. reFreshTrading, called by HomeMarketWnd,
 * clears both selections and redraws the stock counts.
 */
using UnityEngine;

public class HomeMarketWndComponent : MonoBehaviour
{
	public GameObject closeBtn;

	public GameObject closePanelBuild;

	public GameObject sureBtn;

	public UILabel titelL;

	public UILabel titelR;

	public GameObject woodL;

	public GameObject woodR;

	public GameObject ironL;

	public GameObject ironR;

	public GameObject stoneL;

	public GameObject stoneR;

	public GameObject foodL;

	public GameObject foodR;

	public UILabel woodCount;

	public UILabel ironCount;

	public UILabel stoneCount;

	public UILabel foodCount;

	public UISprite curLeftSpr;

	public UILabel curLeftName;

	public UILabel curLeftCount;

	public UISprite curRightSpr;

	public UILabel curRightName;

	public UILabel curRightCount;

	public UISlider curSlider;

	public GameObject curCost;

	public UILabel percent;

	/// <summary>
	/// Assigned in init and read by itemNormal and itemSelected, so init must set it before any
	/// button is painted.
	/// </summary>
	private Color initColor = new Color();

	private Color selectedColor = new Color();

	/// <summary>
	/// Holds either noResources or one of the ...L members; curTypeR likewise holds only
	/// noResources or ...R members.
	/// </summary>
	private resourcesType curTypeL;

	private resourcesType curTypeR;

	/// <summary>
	/// Units given per one unit received. It is the divisor for the right-hand amount and is shown
	/// as "percentValue:1".
	/// </summary>
	private int percentValue;
	/// <summary>
	/// Minimum amount that can be given. It is the left amount at slider 0, and left buttons refuse
	/// a resource whose stock is below it.
	/// </summary>
	private int tradingBaseValue;

	/// <summary>
	/// Amount to give. It is a float because it is interpolated from the slider, and it is
	/// truncated when displayed and when sent.
	/// </summary>
	private float curTradingValue;

	public HomeProxy mHomeProxy;

	/// <summary>
	/// Snapshot of the chosen left resource's stock, taken in setCurLeft. It is the slider's upper
	/// bound in Update.
	/// </summary>
	private long curSelectedCount;

	/// <summary>
	/// Resource ids sent by OnClickSureBtn in place of the per-button resourcesType values.
	/// </summary>
	private enum resourcesId
	{
		wood = 19,
		iron = 21,
		stone = 20,
		food = 22
	}

	/// <summary>
	/// One member per button, so a side's value also names the slot that is painted selected.
	/// noResources is the default, so both sides start unselected.
	/// </summary>
	private enum resourcesType
	{
		noResources,
		woodL,
		woodR,
		ironL,
		ironR,
		stoneL,
		stoneR,
		foodL,
		foodR
	}

	void Start()
	{
		addEventListener();
		init();
	}

	void init()
	{
		mHomeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
		// Must run before initBaseData, because itemNormal paints with initColor.
		initColor = new Color32((byte)254, (byte)253, (byte)224, (byte)255);
		selectedColor = new Color32((byte)254, (byte)220, (byte)219, (byte)255);
		// Runs after mHomeProxy is retrieved, because reFreshData reads the stock counts from it.
		initBaseData();
		SanGuo.DB.HomeBase dbFamilyMarketPrice = SanGuo.DB.DBStore.instance.getHomeBase(8);
		// int.Parse throws if the row's Value is not an integer. For a Value of "4", the label
		// reads 4:1.
		percentValue = int.Parse(dbFamilyMarketPrice.Value);
		percent.text = "[b]" + percentValue + ":1";
		SanGuo.DB.HomeBase dbBasicTradingVolume = SanGuo.DB.DBStore.instance.getHomeBase(18);
		tradingBaseValue = int.Parse(dbBasicTradingVolume.Value);
	}

	/// <summary>
	/// Full reset: confirm disabled, both titles set to "--", both sides set to noResources, all
	/// eight buttons restored, and stock labels redrawn. It is used at start and after each market
	/// reply.
	/// </summary>
	void initBaseData()
	{
		initTrading();
		titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
		titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
		curTypeL = resourcesType.noResources;
		curTypeR = resourcesType.noResources;
		itemNormal(woodL);
		itemNormal(woodR);
		itemNormal(ironL);
		itemNormal(ironR);
		itemNormal(stoneL);
		itemNormal(stoneR);
		itemNormal(foodL);
		itemNormal(foodR);
		reFreshData();
	}

	public void reFreshTrading()
	{
		initBaseData();
	}

	/// <summary>
	/// Locks trading by hiding the cost area, dimming confirm to half alpha, and turning off its
	/// collider so clicks are ignored.
	/// </summary>
	void initTrading()
	{
		curCost.SetActive(false);
		sureBtn.GetComponent<UISprite>().color = new Color32((byte)255, (byte)255, (byte)255, (byte)128);
		sureBtn.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Called only once both sides are chosen. The slider goes back to 0, and setCurLeft must run
	/// before setCurRight because the right amount is derived from the curTradingValue that
	/// setCurLeft sets.
	/// </summary>
	void canTrading()
	{
		curCost.SetActive(true);
		sureBtn.GetComponent<UISprite>().color = Color.white;
		sureBtn.GetComponent<BoxCollider>().enabled = true;
		curSlider.value = 0;
		setCurLeft();
		setCurRight();
	}

	/// <summary>
	/// Shows the chosen give resource, snapshots its stock into curSelectedCount, and resets the
	/// give amount to the minimum.
	/// </summary>
	void setCurLeft()
	{
		switch (curTypeL)
		{
		case resourcesType.woodL:
			curLeftSpr.spriteName = "Icon_29";
			curLeftName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0028");
			curSelectedCount = mHomeProxy.wood;
			break;
		case resourcesType.ironL:
			curLeftSpr.spriteName = "Icon_30";
			curLeftName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0029");
			curSelectedCount = mHomeProxy.iron;
			break;
		case resourcesType.stoneL:
			curLeftSpr.spriteName = "Icon_31";
			curLeftName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0030");
			curSelectedCount = mHomeProxy.stone;
			break;
		case resourcesType.foodL:
			curLeftSpr.spriteName = "Icon_32";
			curLeftName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0031");
			curSelectedCount = mHomeProxy.food;
			break;
		}
		// Starts at the minimum, which matches the slider value of 0 set in canTrading.
		curTradingValue = tradingBaseValue;
		curLeftCount.text = "[b]" + curTradingValue;

	}

	void setCurRight()
	{
		switch (curTypeR)
		{
		case resourcesType.woodR:
			curRightSpr.spriteName = "Icon_29";
			curRightName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0028");
			break;
		case resourcesType.ironR:
			curRightSpr.spriteName = "Icon_30";
			curRightName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0029");
			break;
		case resourcesType.stoneR:
			curRightSpr.spriteName = "Icon_31";
			curRightName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0030");
			break;
		case resourcesType.foodR:
			curRightSpr.spriteName = "Icon_32";
			curRightName.text = "[b]" + Game.GetLanguageByKey("HomeChallenge0031");
			break;
		}
		// Float division, then truncation: 550 given at a ratio of 4 shows 137, not 137.5.
		float _rightValue = curTradingValue / percentValue;
		curRightCount.text = "[b]" + (int)_rightValue;
	}
	/// <summary>
	/// Runs every frame and interpolates linearly between the minimum and the stock. With a minimum
	/// of 100, a stock of 1000 and the slider at 0.5, the give amount is 100 + 0.5 × 900 = 550 and
	/// the receive amount is 550 / 4 = 137.
	/// </summary>
	void Update()
	{
		long maxValue = curSelectedCount; //最大值
		curTradingValue = tradingBaseValue + curSlider.value * (maxValue - tradingBaseValue);
		curLeftCount.text = "[b]" + (int)curTradingValue;
		curRightCount.text = "[b]" + (int)(curTradingValue / percentValue);
	}

	/// <summary>
	/// Restores the unselected look and re-enables clicking. The Count child is optional and is
	/// only recoloured when present.
	/// </summary>
	void itemNormal(GameObject obj)
	{
		obj.GetComponent<UISprite>().color = initColor;
		obj.transform.Find("Icon").GetComponent<UISprite>().color = Color.white;
		obj.transform.Find("Name").GetComponent<UILabel>().color = new Color32((byte)90, (byte)57, (byte)25, (byte)255);
		if(obj.transform.Find("Count") != null)
		{
			obj.transform.Find("Count").GetComponent<UILabel>().color = new Color32((byte)198, (byte)98, (byte)10, (byte)255);
		}
	
		obj.transform.Find("Selected").gameObject.SetActive(false);
		obj.GetComponent<BoxCollider>().enabled = true;

	}

	/// <summary>
	/// Same colours as itemNormal except the background; it also shows the Selected marker.
	/// </summary>
	void itemSelected(GameObject obj)
	{
		obj.GetComponent<UISprite>().color = selectedColor;
		obj.transform.Find("Icon").GetComponent<UISprite>().color = Color.white;
		obj.transform.Find("Name").GetComponent<UILabel>().color = new Color32((byte)90, (byte)57, (byte)25, (byte)255);
		if(obj.transform.Find("Count") != null)
		{
			obj.transform.Find("Count").GetComponent<UILabel>().color = new Color32((byte)198, (byte)98, (byte)10, (byte)255);
		}
		obj.transform.Find("Selected").gameObject.SetActive(true);
		obj.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Greys the button and disables its collider. Graying the counterpart of a chosen resource is
	/// what keeps one resource from being picked on both sides.
	/// </summary>
	void itemGray(GameObject obj)
	{
		obj.GetComponent<UISprite>().color = new Color32((byte)211, (byte)211, (byte)211, (byte)255);
		obj.transform.Find("Icon").GetComponent<UISprite>().color = new Color32((byte)0,(byte) 0, (byte)0, (byte)255);
		obj.transform.Find("Name").GetComponent<UILabel>().color = new Color32((byte)120, (byte)120, (byte)120, (byte)255);
		if(obj.transform.Find("Count") != null)
		{
			obj.transform.Find("Count").GetComponent<UILabel>().color = new Color32((byte)120, (byte)120, (byte)120, (byte)255);
		}
		obj.transform.Find("Selected").gameObject.SetActive(false);
		obj.GetComponent<BoxCollider>().enabled = false;
	}

	void reFreshData()
	{
		woodCount.text = "[b]" + mHomeProxy.wood;
		ironCount.text = "[b]" + mHomeProxy.iron;
		stoneCount.text = "[b]" + mHomeProxy.stone;
		foodCount.text = "[b]" + mHomeProxy.food;
	}

	/// <summary>
	/// closePanelBuild shares the close handler, so either object closes the window.
	/// </summary>
	void addEventListener()
	{
		UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
		UIEventListener.Get(sureBtn).onClick = OnClickSureBtn;

		UIEventListener.Get(closePanelBuild).onClick = OnClickCloseBtn;

		UIEventListener.Get(woodL).onClick = OnClickwoodLBtn;
		UIEventListener.Get(woodR).onClick = OnClickwoodRBtn;

		UIEventListener.Get(ironL).onClick = OnClickironLBtn;
		UIEventListener.Get(ironR).onClick = OnClickironRBtn;

		UIEventListener.Get(stoneL).onClick = OnClickstoneLBtn;
		UIEventListener.Get(stoneR).onClick = OnClickstoneRBtn;

		UIEventListener.Get(foodL).onClick = OnClickfoodLBtn;
		UIEventListener.Get(foodR).onClick = OnClickfoodRBtn;
	}


	void OnClickCloseBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		Game.GetUIManager().CloseWnd(HomeMarketWnd.NAME, false);
	}

	/// <summary>
	/// Maps each side to its resourcesId. A side with no choice stays 0, but confirm is only
	/// clickable after canTrading, which needs both sides.
	/// </summary>
	void OnClickSureBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);

		uint _leftBtn = 0;
		uint _rightBtn = 0;
		

		if(curTypeL == resourcesType.woodL)
		{
			_leftBtn = (uint)resourcesId.wood;
		}else if(curTypeL == resourcesType.ironL)
		{
			_leftBtn = (uint)resourcesId.iron;
		}else if(curTypeL == resourcesType.stoneL)
		{
			_leftBtn = (uint)resourcesId.stone;
		}else if(curTypeL == resourcesType.foodL)
		{
			_leftBtn = (uint)resourcesId.food;
		}

		if(curTypeR == resourcesType.woodR)
		{
			_rightBtn = (uint)resourcesId.wood;
		}
		else if(curTypeR == resourcesType.ironR)
		{
			_rightBtn = (uint)resourcesId.iron;
		}
		else if(curTypeR == resourcesType.stoneR)
		{
			_rightBtn = (uint)resourcesId.stone;
		}
		else if(curTypeR == resourcesType.foodR)
		{
			_rightBtn = (uint)resourcesId.food;
		}
		// The uint cast truncates the amount, so 550.7 is sent as 550.
		mHomeProxy.ReqFamilyMarket(_leftBtn, _rightBtn, (uint)curTradingValue);
	}

	/// <summary>
	/// Left-hand wood toggle. Each ...L and ...R handler below follows the same pattern for its own
	/// resource. Clicking the current choice clears that side, restores both wood buttons, and
	/// locks trading. Otherwise, if stock allows, it selects wood and greys woodR.
	/// </summary>
	void OnClickwoodLBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeL == resourcesType.woodL)
		{
			itemNormal(woodL);
			itemNormal(woodR);
			curTypeL = resourcesType.noResources;
			titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();
		}
		else
		{
			long _selectedCount = mHomeProxy.wood;
			// Stock below the minimum cannot fill even the slider's lowest amount, so the choice
			// is refused with a prompt.
			if (_selectedCount >= tradingBaseValue)
			{
				itemSelected(woodL);
				itemGray(woodR);
				// The previous left choice's pair is restored only after the new pair is painted.
				// This undoes the grey that the previous choice put on its right counterpart.
				if (curTypeL != resourcesType.noResources)
				{
					reset(curTypeL);
				}
				curTypeL = resourcesType.woodL;
				titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0028"));
				// Trading is enabled only when the other side is already chosen. Re-picking a side
				// while both are set runs canTrading again and resets the slider.
				if (curTypeR != resourcesType.noResources)
				{
					canTrading();
				}
			}
			else
			{
				prompt();
			}
		}
		
	}

	/// <summary>
	/// Sends the HomeChallenge0032 text as a notification to be shown elsewhere.
	/// </summary>
	void prompt()
	{
		CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("HomeChallenge0032"));
	}

	/// <summary>
	/// Restores both buttons of the resource named by type, whichever side it came from.
	/// noResources matches no case and changes nothing.
	/// </summary>
	void reset(resourcesType type)
	{
		switch (type)
		{
		case resourcesType.woodL:
		case resourcesType.woodR:
			itemNormal(woodL);
			itemNormal(woodR);
			break;
		case resourcesType.ironL:
		case resourcesType.ironR:
			itemNormal(ironL);
			itemNormal(ironR);
			break;
		case resourcesType.stoneL:
		case resourcesType.stoneR:
			itemNormal(stoneL);
			itemNormal(stoneR);
			break;
		case resourcesType.foodL:
		case resourcesType.foodR:
			itemNormal(foodL);
			itemNormal(foodR);
			break;
		}
	}
	/// <summary>
	/// Right-hand handlers do not check stock, because the receive side is not limited by what the
	/// player holds.
	/// </summary>
	void OnClickwoodRBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeR == resourcesType.woodR)
		{
			itemNormal(woodL);
			itemNormal(woodR);
			curTypeR = resourcesType.noResources;
			titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();
		}
		else
		{
			itemSelected(woodR);
			itemGray(woodL);
			if (curTypeR != resourcesType.noResources)
			{
				reset(curTypeR);
			}
			curTypeR = resourcesType.woodR;
				titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0028"));
			if (curTypeL != resourcesType.noResources)
			{
				canTrading();
			}
		}
	}

	void OnClickironLBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeL == resourcesType.ironL)
		{
			itemNormal(ironL);
			itemNormal(ironR);
			curTypeL = resourcesType.noResources;
			titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();
		}
		else
		{
			// Same minimum check as wood, using iron stock.
			long _selectedCount = mHomeProxy.iron;
			if (_selectedCount >= tradingBaseValue)
			{
				itemSelected(ironL);
				itemGray(ironR);
				if (curTypeL != resourcesType.noResources)
				{
					reset(curTypeL);
				}
				curTypeL = resourcesType.ironL;
				titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0029"));
				if (curTypeR != resourcesType.noResources)
				{
					canTrading();
				}
			}
			else
			{
				prompt();
			}
		}
	}
	
	void OnClickironRBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeR == resourcesType.ironR)
		{
			itemNormal(ironL);
			itemNormal(ironR);
			curTypeR = resourcesType.noResources;
			titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();
		}
		else
		{
			itemSelected(ironR);
			itemGray(ironL);
			if (curTypeR != resourcesType.noResources)
			{
				reset(curTypeR);
			}
			curTypeR = resourcesType.ironR;
			titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0029"));
			if (curTypeL != resourcesType.noResources)
			{
				canTrading();
			}
		}
	}

	void OnClickstoneLBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeL == resourcesType.stoneL)
		{
			itemNormal(stoneL);
			itemNormal(stoneR);
			curTypeL = resourcesType.noResources;
			titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();
		}
		else
		{
			// Same minimum check, using stone stock.
			long _selectedCount = mHomeProxy.stone;
			if (_selectedCount >= tradingBaseValue)
			{
				itemSelected(stoneL);
				itemGray(stoneR);
				if (curTypeL != resourcesType.noResources)
				{
					reset(curTypeL);
				}
				curTypeL = resourcesType.stoneL;
				titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0030"));
				if (curTypeR != resourcesType.noResources)
				{
					canTrading();
				}
			}
			else
			{
				prompt();
			}
		}
	}

	void OnClickstoneRBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeR == resourcesType.stoneR)
		{
			itemNormal(stoneL);
			itemNormal(stoneR);
			curTypeR = resourcesType.noResources;
			titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();
		}
		else
		{
			itemSelected(stoneR);
			itemGray(stoneL);
			if (curTypeR != resourcesType.noResources)
			{
				reset(curTypeR);
			}
			curTypeR = resourcesType.stoneR;
			titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0030"));
			if (curTypeL != resourcesType.noResources)
			{
				canTrading();
			}
		}
	}

	void OnClickfoodLBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeL == resourcesType.foodL)
		{
			itemNormal(foodL);
			itemNormal(foodR);
			curTypeL = resourcesType.noResources;
			titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();

		}
		else
		{
			// Same minimum check, using food stock.
			long _selectedCount = mHomeProxy.food;
			if (_selectedCount >= tradingBaseValue)
			{
				itemSelected(foodL);
				itemGray(foodR);
				if (curTypeL != resourcesType.noResources)
				{
					reset(curTypeL);
				}
				curTypeL = resourcesType.foodL;
				titelL.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0031"));
				if (curTypeR != resourcesType.noResources)
				{
					canTrading();
				}
			}
			else
			{
				prompt();
			}
		}
	}
	void OnClickfoodRBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (curTypeR == resourcesType.foodR)
		{
			itemNormal(foodL);
			itemNormal(foodR);
			curTypeR = resourcesType.noResources;
			titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), "--");
			initTrading();
		}
		else
		{
			itemSelected(foodR);
			itemGray(foodL);
			if (curTypeR != resourcesType.noResources)
			{
				reset(curTypeR);
			}
			curTypeR = resourcesType.foodR;
			titelR.text = string.Format(Game.GetLanguageByKey("HomeChallenge0027"), Game.GetLanguageByKey("HomeChallenge0031"));
			if (curTypeL != resourcesType.noResources)
			{
				canTrading();
			}
		}
	}
}
