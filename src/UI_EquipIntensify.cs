/*
 * Shows the upgrade panel for one equipment piece. SetEquipIntensify passes an EquipIntensifyData
 * to OpenEquipIntensify, which fills the icon, name, level, attribute and cost labels and caches
 * the ids the button handlers need later. It then switches between the open panel and the
 * maxed-out panel by comparing the level with the equipment's LevelLimit. Both handlers, wired in
 * Start, refuse with a tip or hint unless the data's btnBl flag is true. Otherwise they store
 * originalFight as the animation baseline and send an upgrade request through EquipmentProxy. A
 * later SetEquipIntensify call with refreshBl set plays the upgrade effect while the panel is
 * active.
 */
using UnityEngine;
using CALNEREN.Patterns;


public class UI_EquipIntensify : MonoBehaviour {
	//功能标签
	public Transform   icon;       //强化装备图标
	public UILabel     name;       //装备名称 
	public UILabel     nextLv;     //装备强化后装备等级
	public UILabel     rawLv;      //装备当前等级
	public UILabel     property;   //装备属性
	public UILabel     value;      //装备属性增加的值
	public UILabel     addValue;   //可以增加的值

	public UISprite    addvalueSp; 

	public UILabel     property1;   //装备属性1
	public UILabel     value1;      //装备属性值1
	public UILabel     addValue1;   //可以增加的值1

	public UISprite    SFBSp;

	public UILabel     consumeSFB;    //当前消耗的神分（战斗熟练度）
	public GameObject  autoIntensify; //自动强化按钮
	public GameObject  intensify;     //强化按钮
	/// <summary>
	/// heroID, part, tid and lv are copied from the latest data in OpenEquipIntensify and read by
	/// both handlers; they hold zero until the first SetEquipIntensify call.
	/// </summary>
	private ulong      heroID;        //武将ID
	private int        part;          //装备位置
	private int        tid;           //装备ID
	
	public GameObject  open;          //有效区域
	public GameObject  close;         //封闭区域

	public UISpriteAnimation eff1;
	public UISpriteAnimation eff2;

	public UISpriteAnimation eff3;   //加属性特效
	

	public UILabel     addFighting; //强化后战力增加数值
	public UILabel     fighting;     //强化前战力数值

	private GameObject go;           //图标Prefab
	private int        lv;           //装备等级

	public UISprite[]  activate;     //强化满10级
	public UILabel     addProperty;  //强化费用增加的数值

 
	public UILabel     price;        //强化费用
	public UILabel     addPrice;

	public UILabel     maxSFB;      //最大可使用神分（战斗熟练度）


	public UILabel     hint;        //当神分不足时"副将提领"显示



	//已强化到满级
	public UILabel     closeFight;  //满级战力标签
	public Transform   closeIcon;   //满级图标
	public UILabel     closeLevel;
	public UILabel     closeProperty;
	public UILabel     closeValue;

	[HideInInspector]
	public float       originalFight;
	private float      fight;

	/// <summary>
	/// Kept so the handlers can read btnBl; replaced on every OpenEquipIntensify call.
	/// </summary>
	private EquipIntensifyData intensifyData=new EquipIntensifyData ();
	void Start () { 
		// Start runs once, so += subscribes each handler a single time.
		UIEventListener.Get(intensify).onClick+=Intensify;
		UIEventListener.Get(autoIntensify).onClick+=AutoIntensify;
	}

	void Update () {

	}
	/// <summary>
	/// 接收装备强化数据
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetEquipIntensify(EquipIntensifyData data,bool refreshBl=false){

		// The effect plays only on a refresh while the object is active, and PlayerEff does not
		// restart an animation that is already running.
		if(refreshBl&&this.gameObject.activeSelf){
			PlayerEff();
		}
		// A level at or above LevelLimit selects the maxed-out panel; OpenEquipIntensify makes the
		// same comparison, so these toggles agree with the ones it sets.
		if(data.lv>=((SanGuo.DB.DBStore) SanGuo.DB.DBStore.instance).getEquip(data.tid).LevelLimit ){
				//已强化到上限
				OpenEquipIntensify(data);
				CloseEquipImtensify(data);
				 open.gameObject.SetActive (false);
				 close.gameObject.SetActive (true);
			}else{
				OpenEquipIntensify(data);
				originalFight=0;
				 open.gameObject.SetActive (true);
				 close.gameObject.SetActive (false);
			}
	}
	/// <summary>
	/// 关闭强化
	/// </summary>
	/// <param name="data">Data.</param>
	private void CloseEquipImtensify(EquipIntensifyData data){
		//实例化图标
		go=Game.GetResourceManager().GetIconByKey(go,data.tid,IconType.EquipIcon,10,IconSize.Fine);
		go.transform.parent=closeIcon.transform;
		go.transform.localScale=Vector3.one;
		go.transform.localPosition=Vector3.zero;
		//战力动画		
		if(originalFight!=0){
			// The gain is data.fighting minus the baseline, truncated to int, and is tweened from
			// 0 over 0.5 s through MoveMaxFightValue; with a baseline of 1000 and fighting 1085
			// the label climbs to 1085.
			int fightValue=(int)(data.fighting-originalFight);
			iTween.ValueTo(this.gameObject,iTween.Hash(
				"name"   ,"MoveMaxFightValue",
				"from"   ,0,
				"to"     ,fightValue,
				"time"   ,0.5,
				"onupdate","MoveMaxFightValue",
				"oncomplete","ResetOriginalFight"
			));
		}else{
			closeFight.text=data.fighting.ToString();
		}
		closeProperty.text=string.Format("[b]{0}[-]",data.property);
		closeValue.text=string.Format("[b]{0}[-]",data.value);
		closeLevel.text=string.Format("[b]{0}[-]",data.lv);
	}

	/// <summary>
	/// 开启强化
	/// </summary>
	/// <param name="data">Data.</param>
	private void OpenEquipIntensify(EquipIntensifyData data){
		intensifyData=data;
		heroID=data.heroID;
		part=data.part;
		lv=data.lv;
		tid=data.tid;
		fight=data.fighting;
		//实例化图标
		go=Game.GetResourceManager().GetIconByKey(go,data.tid,IconType.EquipIcon,10,IconSize.Fine);
		go.transform.parent=this.icon.transform;
		go.transform.localScale=Vector3.one;
		go.transform.localPosition=Vector3.zero;
		// A nonzero star count appends a coloured "+star" after the name, so star 3 gives "Name
		// +3".
		if(data.star!=0){
			name.text=string.Format ("[b]{0} [ff6d85]+{1}[-][-]",CommonDefine.NameColor(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).Colour,
			                                                       Game.GetLanguageByKey(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).NameID)),data.star);
		}else{
			name.text=string.Format ("[b]{0}[-]",CommonDefine.NameColor(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).Colour,
				                                                            Game.GetLanguageByKey(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).NameID)));
		}
		rawLv.text=Game.GetLanguageByKeyValue("EquipUI000053",data.lv);
		property.text=string.Format("[b]{0}[-]",data.property);
		value.text=string.Format("[b]+{0}[-]",data.value);
		// An empty property1 hides the second attribute row together with addvalueSp.
		if(data.property1!=string.Empty){
			property1.text=string.Format("[b]{0}[-]",data.property1);
			addValue1.text=string.Format("[b]+{0}[-]",data.addValue1);
			value1.text=string.Format("[b]+{0}[-]",data.value1);

			property1.gameObject.SetActive (true);
			addValue1.gameObject.SetActive (true);
			value1.gameObject.SetActive (true);
			addvalueSp.gameObject.SetActive (true);
		}else{
			property1.gameObject.SetActive (false);
			addValue1.gameObject.SetActive (false);
			value1.gameObject.SetActive (false);
			addvalueSp.gameObject.SetActive (false);
		}

		//强化费用
		SanGuo.DB.Equip EquipData=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid);
		if(lv<EquipData.LevelLimit){
			// The label shows maxSFB then consumeSFB, green when consumeSFB fits within maxSFB and
			// red otherwise; 500/300 is green and 200/300 is red.
			if(data.consumeSFB<=data.maxSFB){
				consumeSFB.text=string.Format("[b][148500]{0}/{1}[-][-]",data.maxSFB,data.consumeSFB);
			}else{
				consumeSFB.text=string.Format("[b][c60000]{0}/{1}[-][-]",data.maxSFB,data.consumeSFB);
			}
			int gold=0;
				gold=(int)data.consumeSFB/10;
				gold+=data.maxSFB/10;
			this.addValue.text=string.Format("[b]+{0}[-]",data.addValue );
			nextLv.text=Game.GetLanguageByKeyValue("EquipUI000053",(data.lv+1).ToString());
			open.gameObject.SetActive (true);
			close.gameObject.SetActive (false);
		}else{
			//已强化到上限
			open.gameObject.SetActive (false);
			close.gameObject.SetActive (true);
		}
		// lv % 10 lights that many sprites from the start of the row: level 23 lights 3 and level
		// 20 lights none, so the row empties at every tenth level.
		int litCount=data.lv%10;
		for(int i=0 ;i<activate.Length ;i++){
			if(i<litCount){
				activate[i].gameObject.SetActive (true);
			}else{
				activate[i].gameObject.SetActive (false);	
			}
		}
		//强化一次
		addProperty.text=string.Format("[b]{0}[-]",data.addProperty);
		this.price.text=string.Format("[b]{0}[-]",data.price );

		addPrice.text=string.Format("[b]+{0}[-]",data.addPrice );

	}
	/// <summary>
	/// 战斗力动画
	/// </summary>
	/// <param name="tweenValue">A.</param>
	private void MoveFightValue(float tweenValue){
		// Shows the baseline plus the truncated tween value on the fighting label.
		int dif=(int)tweenValue;
		fighting.text=(originalFight+dif).ToString();
	}
	private void MoveMaxFightValue(float tweenValue){
		int dif=(int)tweenValue;
		closeFight.text=(originalFight+dif).ToString();
	}
	private void ResetOriginalFight(){
		originalFight=0;
	}
	//强化
	public void Intensify(GameObject go){
		PlayerProxy proxy=Facade.Instance.RetrieveProxy( PlayerProxy.NAME ) as PlayerProxy;
		SanGuo.DB.Equip EquipData=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(this.tid);
		double cost=CommonDefine.EquipIntensifyCost(EquipData.CoinCostIndex,lv);
		// Refusal path: when btnBl is not true, an error sound plays. A tip appears if the level
		// has reached the player level times the hero-base table value or the LevelLimit.
		// Otherwise a coin hint appears if silver is below the cost from EquipIntensifyCost. No
		// request is sent in either case.
		if(intensifyData.btnBl!=true){
			Game.GetAudioManager().PlayUIAudio( 1002 );
			if(this.lv>=proxy.level*((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getHeroBase(20).Value
			   ||this.lv>=EquipData.LevelLimit){
				Facade.Instance.SendNotification(NotifyCommand.ShowTips,Game.GetLanguageByKey("EquipUI000007"));
			}else if(proxy.silver<cost){
				Facade.Instance.SendNotification(NotifyCommand.WindowHint,2);
			}
			return;
		}
		Game.GetAudioManager().PlayUIAudio( 1007 );

		// The baseline must be stored before the request so the refreshed panel can animate from
		// it.
		originalFight=fight;

		// The last argument is 1 here, while AutoIntensify sends 0.
		EquipmentProxy.SendEquipUpLevel(heroID, part,1);
	}
	/// <summary>
	/// 开始播放特效
	/// </summary>
	private void PlayerEff(){
		if(eff1.isPlaying==false){
			eff1.PlayUIEff();
		}
	}
	/// <summary>
	/// 自动强化
	/// </summary>
	/// <param name="go">Go.</param>
	public void AutoIntensify(GameObject go){
		// Same checks and baseline handling as Intensify; only the final request argument differs.
		PlayerProxy proxy=Facade.Instance.RetrieveProxy( PlayerProxy.NAME ) as PlayerProxy;
		SanGuo.DB.Equip EquipData=((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(this.tid);
		double cost=CommonDefine.EquipIntensifyCost(EquipData.CoinCostIndex,lv);
		if(intensifyData.btnBl!=true){
			Game.GetAudioManager().PlayUIAudio( 1002 );
			if(this.lv>=proxy.level*((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getHeroBase(20).Value
			   ||this.lv>=EquipData.LevelLimit){
				Facade.Instance.SendNotification(NotifyCommand.ShowTips,Game.GetLanguageByKey("EquipUI000007"));
			}else if(proxy.silver<cost){
				Facade.Instance.SendNotification(NotifyCommand.WindowHint,2);
			}
			return;
		}
		Game.GetAudioManager().PlayUIAudio( 1007 );

		originalFight=fight;
		EquipmentProxy.SendEquipUpLevel(heroID, part,0);
	}
}
