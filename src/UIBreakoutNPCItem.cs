/*
 * Fills one enemy entry from its data: name, icon, health bar, and either a lock countdown or an
 * attack marker. InitData binds clicks on every child box collider to DealClickUIButton. That
 * method reacts only to the "Atk" child: it plays a sound and asks the proxy to start the
 * pre-battle request for this enemy's id.
 */
using UnityEngine;
using System;
using CALNEREN.Patterns;
using SanGuo.DB;
public class UIBreakoutNPCItem : MonoBehaviour {
	InvadeProxy mInvadeProxy;
	int HaveTime;
	BoxCollider sAtk;
	UILabel sSign;
	UISprite sSignPic;
	InvadeProxy.InvadeData.ListEnemyData mListEnemyData;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void InitData(InvadeProxy.InvadeData.ListEnemyData data)
	{
			// Passing true also gathers colliders on inactive children, so hidden buttons are
			// bound too.
			BoxCollider[] collid =	gameObject.GetComponentsInChildren<BoxCollider>(true);
			foreach(BoxCollider b in collid)
			{
				UIEventListener tl = UIEventListener.Get(b.gameObject);
				tl.onClick = DealClickUIButton;
			}
			mListEnemyData = data;
			mInvadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
			PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Name").text = string.Format("[b]{0}",mListEnemyData.GetName);
			sAtk = PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject,"Atk");
			sSign = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Sign");
			sSignPic = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"SignPic");
			PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"Icon").gameObject,mListEnemyData.GetTid,20,mListEnemyData.GetLevel,0,GetIconType(mListEnemyData.GetTid));
			// The entry counts as locked when its lock time is nonzero and already past. The
			// locked branch starts a one-second countdown and leaves the attack collider's enabled
			// state untouched.
			if(mListEnemyData.GetLockTime!=0&&Game.GetTimeManager().serverTime-mListEnemyData.GetLockTime>0)
			{
				CancelInvoke();
				InvokeRepeating("OneDoInitTime", 0, 1);
				sSignPic.spriteName = "SG2_UI_NM_zhandou";
				sSignPic.transform.localPosition = new Vector3(88,5,0);
				
			}
			else
			{
				CancelInvoke();
				sSign.text = null;
				sSignPic.spriteName = "SG2_UI_NM_gongji";
				sSignPic.transform.localPosition = new Vector3(88,0,0);
				// The attack collider is enabled only in the unlocked branch.
				sAtk.enabled = true;
			}
			// Guards against dividing by zero. For example, 750 of 1000 HP sets the slider to
			// 0.75.
			if(mListEnemyData.GetMaxHp!=0){
				PublicFunction.GetComponentByLocalPath<UISlider>(gameObject,"HP").value = (float)mListEnemyData.GetHp/mListEnemyData.GetMaxHp;
			}else{
				Debug.LogError("data.GetMaxHp == 0");
			}
	}
	void OneDoInitTime()
	{
		if(sSign==null)
		{
			return;
		}
		// Remaining seconds are the first value of configuration entry 9 minus the seconds since
		// the lock. For example, 300 with 120 elapsed shows 180.
		HaveTime = DBStore.instance.BarbarianBaseDic()[9].Value[0]-((int)Game.GetTimeManager().serverTime-mListEnemyData.GetLockTime);
		if(HaveTime<=0)
		{
			CancelInvoke("OneDoInitTime");
			sSign.text = null;
			sSignPic.spriteName = "SG2_UI_NM_gongji";
			sSignPic.transform.localPosition = new Vector3(88,0,0);
			sAtk.enabled = true;
			return;
		}
		sSign.text = string.Format("[b][ff2020]{0}" ,PublicFunction.TransTimeSecondIntToStringRemoveHour(HaveTime));
	}

	private IconType GetIconType(int id)
	{
		
		// The checks run in order and the first matching table wins: avatar and hero ids get hero
		// icons, monster ids get monster icons, and anything else gets an item icon.
		if(DBStore.instance.RoleAvatarDic().ContainsKey(id))
		{
			return IconType.HeroIcon;
		}
		else if(DBStore.instance.HeroDic().ContainsKey(id))
		{
			return IconType.HeroIcon;
			
		}
		else if(DBStore.instance.MonsterBaseDic().ContainsKey(id))
		{
			return IconType.MonsterIcon;
		}
		else
		{
			return IconType.ItemIcon;
		}
		
	}
	public void DealClickUIButton(GameObject clickBtn)
	{
		
		// Clicks on every other bound collider are ignored.
		if(clickBtn.name.Equals("Atk"))
		{
			
			Game.GetAudioManager().PlayUIAudio(700005, 0f);
			mInvadeProxy.SendInvadePreBattle((uint)mListEnemyData.GetMid);
		}
		
	}
}
