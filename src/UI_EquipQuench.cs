/*
 * Drives the equipment re-roll (quench) screen. SetEquipQuenchInfo rebuilds the view from an
 * EquipQuenchData. It records each attribute line's lock state, fills up to three
 * UI_EquipQuenchItem rows, sums the ore cost, updates the icon panel and combat power, and reads
 * the ore stock from the player bag. The single and ten-times handlers check the star requirement
 * and the stock against that cached cost and lock list, then call EquipmentProxy.SendEquipQuench.
 * A refresh after a re-roll compares new percentages with those stored last time and flags lines
 * that hit the critical threshold. The single button then stays disabled until every flag is
 * cleared through QuenchCrit.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using System;


/// <summary>
/// 装备淬灵主界面
/// </summary>
public class UI_EquipQuench : MonoBehaviour {
	public UI_EquipQuenchIcon   quenchIcon;     //图标信息标签
	public UI_EquipQuenchItem[] quenchItems;    //淬灵属性标签	

	public UILabel              fighting;       //战力标签
	public UILabel              quenchCost;     //淬灵消耗数量
	public UILabel              maxQuench;      //玩家拥有的精华数
	public GameObject           quenchBtn;      //淬灵按钮
	public GameObject           tenQuenchBtn;   //十连淬灵按钮
	public UILabel              quenchBtnLabel; //淬灵按钮文字描述
	public UISprite             quenchBtnSp;

	public UISprite             quenchCostIcon; //淬灵消耗图标
	public UISprite             maxQuenchIcon;  //玩家拥有良品铁矿石

	public UILabel              tipeLabel;      //强化提示
	public GameObject           tipeObj;        //淬灵提示

	public UISpriteAnimation    eff1;

	/// <summary>
	/// One byte per present attribute line, copied from data.info.states on each refresh and sent
	/// unchanged with every request.
	/// </summary>
	private List<byte>          lockPos=new List<byte>();     //加锁状态1解锁0锁定
	/// <summary>
	/// Percentages from the previous SetEquipQuenchInfo call, used as the old value when computing
	/// each line's gain; rewritten at the end of every refresh.
	/// </summary>
	private List<int>           quench=new List<int>();       //记录上次属性百分比
	/// <summary>
	/// One flag per slot, reset to three false values on each refresh; any true flag keeps the
	/// single button disabled until QuenchCrit clears it.
	/// </summary>
	private List<bool>          quenchCrit=new List<bool> {false,false,false}; //记录上次属性是否爆击
	[HideInInspector]
	public bool                 quenchBl;
	private int                 cost;//淬灵消耗
	private ulong               heroid;
	private int                 part;               //装备位置
	[HideInInspector]
	public float                originalFight;      //改变前的战力
	private float               fight;              //改变后的战力

	/// <summary>
	/// Ore count found in the bag on the last refresh, or zero when the item is absent; both
	/// handlers compare it with cost.
	/// </summary>
	private int                 serverQuench;       //玩家拥有的铁矿石数量

	/// <summary>
	/// True only when the equipment has at least one star; false makes both handlers refuse with a
	/// tip.
	/// </summary>
	private bool                lockBl;             //解锁状态

	void Start () {
		UIEventListener.Get(quenchBtn).onClick=MSGEquipQuench;
		UIEventListener.Get(quenchBtn).onPress=OnPressEquipQuench;
		UIEventListener.Get (tenQuenchBtn).onClick = MSGTenEquipQuench;
	}

	void Update () {

	}

	private void PlayerEff(){
		
		if(eff1.isPlaying==false){
			eff1.PlayUIEff();
		}
		
	}

	/// <summary>
	/// Set when a quench button is clicked and cleared only on refusal; while it is true, releasing
	/// the button leaves it at its pressed scale.
	/// </summary>
	bool isQuench=false;
	public void SetEquipQuenchInfo(EquipQuenchData data,bool refreshBl=false){
		// A star count below 1 shows tipeLabel and blocks re-rolling; otherwise tipeObj is shown
		// instead.
		if(data.info.equipData.Star<1){
			tipeObj.gameObject.SetActive (false);
			tipeLabel.gameObject.SetActive (true);
			lockBl=false;
		}else{
			tipeObj.gameObject.SetActive (true);
			tipeLabel.gameObject.SetActive (false);
			lockBl=true;
		}
		quenchCrit=new List<bool>(){false,false,false};
		heroid=data.uid;
		part=data.info.pos;
		//记录玩家加锁状态
		lockPos.Clear();

		Dictionary<int,SanGuo.DB.EquipBase> dic=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).EquipBaseDic();
		cost=0;
		int t=0;
		fight=data.info.equipFighing;
		// After a re-roll, each key at or above the getEquipBase(14) threshold flags its slot as
		// critical. If no slot is critical, the button is re-enabled and faded back in; otherwise
		// it stays disabled. A plain open always enables it at full alpha.
		if(refreshBl==true){
            for (int n = 0; n < data.info.keys.Count; n++)
            {
                if (data.info.keys[n] >= (uint)((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquipBase(14).Value)
                    quenchCrit[n] = true;
            }
			if(quenchCrit.Contains(true)==false){
                quenchBtn.GetComponent<BoxCollider>().enabled = true;
                TweenScale.Begin(quenchBtn.gameObject, 0.2f, Vector3.one);
                TweenAlpha.Begin(quenchBtnLabel.gameObject,0.2f,1,0);
                TweenAlpha.Begin(quenchBtnSp.gameObject,0.2f,1,0);
			}
		}else{
            quenchBtn.GetComponent<BoxCollider>().enabled= true;
            quenchBtnLabel.alpha = 1;
            quenchBtnSp.alpha = 1;
		}
		tenQuenchBtn.GetComponent<BoxCollider>().enabled=true;
		float boxColTime=0;
		for(int i=0;i<this.quenchItems.Length;i++){
			if(i<data.info.quenches.Count){
				// A nonzero state makes the line's locksp true.
				bool isLocked=data.info.states[i]!=0?true:false;
				lockPos.Add(data.info.states[i]);
				// Gains appear only after a request and when a previous percentage exists for the
				// slot; boxColTime grows by 0.3 per such line (0.3, 0.6, 0.9) and goes to the item
				// with its critical flag.
				if(quenchBl==true){
					if(quench.Count>i){
						boxColTime+=0.3f;
						quenchItems[i].SetQuenchItem(this.quenchItemData(data.info.quenches[i],isLocked,data.info.percent,i,quench[i],true),quenchCrit[i],this,boxColTime,refreshBl);
					}else{
						quenchItems[i].SetQuenchItem(this.quenchItemData(data.info.quenches[i],isLocked,data.info.percent,i,0,true),false,this,0,refreshBl);
					}
				}else{
					quenchItems[i].SetQuenchItem(this.quenchItemData(data.info.quenches[i],isLocked,data.info.percent,i,0,false),false,this,0,refreshBl);
				}
				t+=data.info.quenches[i].percent;
				// Each present line costs dic[1].Value, plus dic[2].Value when its state is
				// nonzero; with 10 and 20, three lines with one nonzero state cost 3*10+20 = 50.
				cost+=data.info.states[i]!=0?dic[2].Value:0;
				cost+=dic[1].Value;
				quenchItems[i].GetComponent<BoxCollider>().enabled=true;
				UIEventListener.Get(quenchItems[i].gameObject).onClick=MSGQuenchItems;
			}else{
				quenchItems[i].GetComponent<BoxCollider>().enabled=false;
				EquipQuenchItemData momo=new EquipQuenchItemData();
				if(i==0){
					momo.propertyName=string.Empty;
					momo.locksum=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquipBase(15).Value;
					quenchItems[i].SetQuenchItem(momo,false,this,0,refreshBl);
				}
				if(i==1){
					momo.propertyName=string.Empty;
					momo.locksum=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquipBase(16).Value;
					quenchItems[i].SetQuenchItem(momo,false,this,0,refreshBl);
				}
				if(i==2){
					momo.propertyName=string.Empty;
					momo.locksum=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquipBase(17).Value;
					quenchItems[i].SetQuenchItem(momo,false,this,0,refreshBl);
				}

			}
		}
		// Stored after the items are set, so this refresh compares against the previous
		// percentages and the next one compares against these.
		quench.Clear();
        for (int i = 0; i < data.info.quenches.Count; i++) { quench.Add(data.info.quenches[i].percent); }
		SetQuenchIcon(data.info.tid,(int)data.info.level,data.info.percent);
		HeroProxy hero=Facade.Instance.RetrieveProxy( HeroProxy.NAME )as HeroProxy;
		PlayerBagProxy bag=Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
			// With a nonzero baseline the effect plays. A positive gain is tweened from 0 over 0.5
			// s through MoveFrightValue, so going from 1200 to 1350 tweens 0 to 150. A zero or
			// negative gain writes the final value directly.
			if(originalFight!=0){
                int fightValue = (int)(data.info.equipFighing- originalFight);
				PlayerEff();
				if(fightValue>0){
					iTween.ValueTo(this.gameObject,iTween.Hash(
						"from"   ,0,
						"to"     ,fightValue,
						"time"   ,0.5,
						"onupdate","MoveFrightValue",
						"oncomplete","ResetOriginalFight"
					));
				}else{
					fighting.text=string.Format("[b]{0}[-]",data.info.equipFighing);
					originalFight=0;
				}
			}else{
				fighting.text=string.Format("[b]{0}[-]",data.info.equipFighing);
			}
		quenchCost.text=cost.ToString();

		if(Game.GetResourceManager().GetIconAtlasByKey(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getItem(dic[3].Value).ItemIcon)!=null){
		}
		// dic[3].Value is the ore item id. The first bag entry with that ItemID sets serverQuench,
		// and the label shows count/cost, red when the count falls short of cost and green
		// otherwise.
		if(bag.packItems.ContainsKey((uint)dic[3].Value)){
			foreach(KeyValuePair<uint, PlayerBagProxy.PackItem> pair in bag.packItems){
				if(pair.Value.clientInfo.ItemID==dic[3].Value){
					serverQuench=(int)pair.Value.serverInfo.count;
					if(serverQuench<cost){
						maxQuench.text=string.Format("[b][c60000]{0}/{1}[-][-]",pair.Value.serverInfo.count,cost);
					}else{
						maxQuench.text=string.Format("[b][148500]{0}/{1}[-][-]",pair.Value.serverInfo.count,cost);
					}
					break;
				}
			}
		}else{
			serverQuench=0;
			maxQuench.text=string.Format("[b][c60000]{0}/{1}[-][-]",0,cost);
		}
	}

	private void MoveFrightValue(float a){
		int value=(int)a;
        fighting.text = string.Format("[b]{0}[-]", (originalFight + value));

	}
	private void ResetOriginalFight(){
		originalFight=0;
	}
	/// <summary>
	/// 设置图标信息
	/// </summary>
	private void SetQuenchIcon(int tid,int lv,float quenchPercent){
		EquipQuenchIconData quenchIconData=new EquipQuenchIconData();
		SanGuo.DB.Equip equip=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(tid);
		quenchIconData.icon=equip.Icon;
		quenchIconData.star=equip.Star;
		quenchIconData.quenchPercent=quenchPercent;
		quenchIconData.lv=lv;
		quenchIconData.tid = tid;
		quenchIcon.SetEquipQuenchIconInfo(quenchIconData);
	}
	/// <summary>
	/// 设置淬灵属性信息
	/// </summary>
	/// <returns>The item data.</returns>
	/// <param name="data">Data.</param>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	/// <param name="percent">Percent.</param>
	private EquipQuenchItemData quenchItemData(QuenchesData data,bool bl,float percent,int pos,int rawPercent,bool rawBl){
		EquipQuenchItemData itemData=new EquipQuenchItemData();
		itemData.locksp=bl;
		itemData.pos=pos;
		itemData.maxPropertValue=data.maxValue;
		itemData.propertValue=data.value;
		// Stored in thousandths, the percent is divided by 1000 and rounded to one decimal through
		// the "0.0" format and a parse, so 12345 becomes 12.3.
		itemData.percent = double.Parse((data.percent / 1000d).ToString("0.0"));
		if(rawBl){
            // The gain is the difference of the two rounded values, rounded again: 12345 over a
            // previous 11000 gives 12.3 − 11.0 = 1.3.
            double addpercent = double.Parse((data.percent / 1000d).ToString("0.0")) - double.Parse((rawPercent / 1000d).ToString("0.0"));

            itemData.addPercent = double.Parse((addpercent).ToString("0.0"));
		}else{
			itemData.addPercent=0;
		}
		itemData.propertyName=Game.GetLanguageByKey(CommonDefine.PropertyType(data.propID).name);
		return itemData;
	}
	private void OnPressEquipQuench(GameObject go, bool isPressed){
		// Pressing shrinks the button to 0.9, and releasing restores full size unless a quench is
		// in progress.
		if(isPressed){
			TweenScale.Begin(quenchBtn.gameObject,0.2f,new Vector3(0.9f,0.9f,0.9f));
		}else{
			if(isQuench==false){
				TweenScale.Begin(quenchBtn.gameObject,0.2f,Vector3.one);
			}
		}
	}
	private void OnPressTenEquipQuench(GameObject go, bool isPressed){
		if(isPressed){
			TweenScale.Begin (tenQuenchBtn.gameObject, 0.2f, new Vector3 (0.9f, 0.9f, 0.9f));
		} else {
			if (isQuench == false) {
				TweenScale.Begin (tenQuenchBtn.gameObject, 0.2f, Vector3.one);
			}
		}
	}
	/// <summary>
	/// 解除属性爆击
	/// </summary>
	/// <param name="pos">Position.</param>
	public void QuenchCrit(int pos){
		// Called with a slot index; when the last critical flag clears, the button's scale, alpha
		// and collider are restored.
		quenchCrit[pos]=false;
        if (quenchCrit.Contains(true) == false) {
			TweenScale.Begin(quenchBtn.gameObject,0.2f,Vector3.one);
			TweenAlpha.Begin(quenchBtnLabel.gameObject,0.2f,1,0);
			TweenAlpha.Begin(quenchBtnSp.gameObject,0.2f,1,0);
            quenchBtn.GetComponent<BoxCollider>().enabled = true;
		}
	}
	/// <summary>
	/// 淬灵
	/// </summary>
	/// <param name="go">Go.</param>
	public void MSGEquipQuench(GameObject go){
		// The button is disabled and dimmed to 0.3 before the checks so repeated taps cannot send
		// twice; each refusal restores both and clears isQuench.
		isQuench=true;
		quenchBtn.GetComponent<BoxCollider>().enabled=false;
		Dictionary<int,SanGuo.DB.EquipBase> equipBase=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).EquipBaseDic();
		quenchBtnLabel.alpha=0.3f;
		quenchBtnSp.alpha=0.3f;

		if(lockBl==false){
			Game.GetAudioManager().PlayUIAudio( 1002 );
			Facade.Instance.SendNotification(NotifyCommand.ShowTips,Game.GetLanguageByKey("EquipUI000070"));
			quenchBtn.GetComponent<BoxCollider>().enabled=true;
			quenchBtnLabel.alpha=1;
			quenchBtnSp.alpha=1;
			isQuench=false;
			return;
		}
		if(serverQuench<cost){
			Game.GetAudioManager().PlayUIAudio( 1002 );
			Facade.Instance.SendNotification(NotifyCommand.ShowTips,Game.GetLanguageByKey("EquipUI000031"));
			quenchBtn.GetComponent<BoxCollider>().enabled=true;
			quenchBtnLabel.alpha=1;
			quenchBtnSp.alpha=1;
			isQuench=false;
			return;
		}

		Game.GetAudioManager().PlayUIAudio( 700019 );

		EquipmentProxy proxy=Facade.Instance.RetrieveProxy( EquipmentProxy.NAME ) as EquipmentProxy;
		
		// quenchBl and the baseline are set before the request so the next SetEquipQuenchInfo
		// shows gains and animates combat power.
		quenchBl=true;
		originalFight=fight;
		EquipmentProxy.SendEquipQuench (heroid, part, lockPos, cost, 1);
	}
	/// <summary>
	/// 恢复淬灵按钮
	/// </summary>
	public void RecoverQuenchBtn(){
		// Restores the collider and alpha, but not the scale or isQuench.
		quenchBtn.GetComponent<BoxCollider>().enabled=true;
		quenchBtnLabel.alpha=1;
		quenchBtnSp.alpha=1;
	}
	public void MSGTenEquipQuench(GameObject go){
		isQuench=true;
		tenQuenchBtn.GetComponent<BoxCollider>().enabled=false;
		Dictionary<int,SanGuo.DB.EquipBase> equipBase=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).EquipBaseDic();
		if(lockBl==false){
			Game.GetAudioManager().PlayUIAudio( 1002 );
			Facade.Instance.SendNotification(NotifyCommand.ShowTips,Game.GetLanguageByKey("EquipUI000070"));
			tenQuenchBtn.GetComponent<BoxCollider>().enabled=true;
			isQuench=false;
			return;
		}
		if(serverQuench<cost){
			Game.GetAudioManager().PlayUIAudio( 1002 );
			Facade.Instance.SendNotification(NotifyCommand.ShowTips,Game.GetLanguageByKey("EquipUI000031"));
			tenQuenchBtn.GetComponent<BoxCollider>().enabled=true;
			isQuench=false;
			return;
		}
		Game.GetAudioManager().PlayUIAudio( 700019 );
		EquipmentProxy proxy=Facade.Instance.RetrieveProxy( EquipmentProxy.NAME ) as EquipmentProxy;
		quenchBl=true;
		originalFight=fight;
		int value = 0;
		// The amount is cost times the affordable count, capped at 5: with cost 50, 180 ore gives
		// 3 → 150 and 400 ore gives 8 → capped at 250. The check above guarantees at least one
		// affordable.
		if(serverQuench/cost>=5){
			value=cost*5;
		}else{
			value=cost*(serverQuench/cost);
		}
		EquipmentProxy.SendEquipQuench(heroid,part,lockPos,value,5);
	}
	private void MSGQuenchItems(GameObject go){
		Game.GetAudioManager().PlayUIAudio( 1001 );
		Dictionary<int,SanGuo.DB.EquipBase> equipBase=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).EquipBaseDic();
		HeroProxy proxy=Facade.Instance.RetrieveProxy( HeroProxy.NAME ) as HeroProxy;
	}
}
