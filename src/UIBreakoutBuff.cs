/*
 * Shows the raid bonus banner in one of three states taken from the proxy's buff state: active
 * (bonus sprite, opened-effect text, countdown to the active stop time), battle (other sprite,
 * child group shown, not-yet-open text, countdown to the battle stop time) or anything else
 * (hidden with labels cleared). InitData chooses the state and starts a one-second repeating
 * invoke of OneDoInitTime or OneDoInitTimeBat. Each tick recomputes the remaining seconds from
 * server time rather than counting down locally.
 */
using UnityEngine;
using SanGuo.DB;
public class UIBreakoutBuff : MonoBehaviour {
	InvadeProxy mInvadeProxy;
	public UILabel mLabelUILumberTime;
	public UISprite mSpriteUIBuff;
	public UILabel mLabelLumberText;
	public UILabel mLabelLumberTime;
	public UILabel mLabelLumber;
	/// <summary>
	/// Seconds left as of the most recent timer tick. InitData uses its own local of the same name
	/// instead.
	/// </summary>
	int lifetime;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	
	public void InitData(InvadeProxy proxy){
		mInvadeProxy = proxy;
		if(mInvadeProxy.GetInvadeData.GetBuffState==InvadeProxy.InvadeData.BuffState.active)
		{
			gameObject.GetComponent<UISprite>().spriteName = "SG2_UI_NM_buff";
			mSpriteUIBuff.transform.parent.gameObject.SetActive(false);
			// Both visible states tint the amount label with RGB (1, 215/255, 0); the hidden state
			// sets it back to white.
			mLabelLumber.color = new Color(1,215f/255,0,1);
			gameObject.SetActive(true);
			int lifetime = mInvadeProxy.GetInvadeData.GetBuffActiveStopTime-(int)Game.GetTimeManager().serverTime;
			// The repeating timer starts only while the stop time is still ahead. CancelInvoke
			// runs first, so calling InitData again leaves at most one of the two tick methods
			// running.
			if(lifetime>0)
			{
				// CancelInvoke stops every pending invoke on this behaviour, including a timer
				// started for the other state.
				CancelInvoke();
				InvokeRepeating("OneDoInitTime", 0, 1);
			}
			if(DBStore.instance.BarbarianEventDic().ContainsKey(mInvadeProxy.GetInvadeData.GetBuffID))
				mLabelLumberText.text = string.Format(Game.GetLanguageByKey(DBStore.instance.BarbarianEventDic()[mInvadeProxy.GetInvadeData.GetBuffID].OpenEffectDes));
		}
		else if(mInvadeProxy.GetInvadeData.GetBuffState==InvadeProxy.InvadeData.BuffState.battle)
		{
			gameObject.GetComponent<UISprite>().spriteName = "SG2_UI_NM_fmcx";
			mSpriteUIBuff.transform.parent.gameObject.SetActive(true);
			mLabelLumber.color = new Color(1,215f/255,0,1);
			gameObject.SetActive(true);
			int lifetime = mInvadeProxy.GetInvadeData.GetBuffBattleStopTime-(int)Game.GetTimeManager().serverTime;
			if(lifetime>0)
			{
				CancelInvoke();
				InvokeRepeating("OneDoInitTimeBat", 0, 1);
			}
			if(DBStore.instance.BarbarianEventDic().ContainsKey(mInvadeProxy.GetInvadeData.GetBuffID))
				mLabelLumberText.text = string.Format(Game.GetLanguageByKey(DBStore.instance.BarbarianEventDic()[mInvadeProxy.GetInvadeData.GetBuffID].NotOpenEffectDes));
			// In the battle state the top time label is cleared and only mLabelLumberTime receives
			// the countdown.
			mLabelUILumberTime.text=null;
		}
		else
		{
			CancelInvoke();
			mSpriteUIBuff.transform.parent.gameObject.SetActive(false);
			mLabelLumber.color = new Color(1,1,1,1);
			gameObject.SetActive(false);
			mLabelLumberText.text=null;
			mLabelLumberTime.text=null;
			mLabelUILumberTime.text=null;
		}
		
		
	}
	void OneDoInitTime()
	{
		// A tick is skipped while either label reference is null.
		if(mLabelLumberTime!=null&&mLabelUILumberTime!=null)
		{
			lifetime = mInvadeProxy.GetInvadeData.GetBuffActiveStopTime-(int)Game.GetTimeManager().serverTime;
			// Clamped so the display stops at zero instead of going negative. For example, a stop
			// time of 1000 at server time 1065 gives -65, shown as 0. The timer keeps running and
			// keeps writing zero.
			if(lifetime <= 0)
			{
				lifetime = 0;
			}
			mLabelLumberTime.text = string.Format("[b]{0}" ,PublicFunction.TransTimeSecondIntToStringRemoveHour(lifetime));
			mLabelUILumberTime.text = string.Format("[b]{0}" ,PublicFunction.TransTimeSecondIntToStringRemoveHour(lifetime));
		}
		
	}
	void OneDoInitTimeBat()
	{
		if(mLabelLumberTime!=null&&mLabelUILumberTime!=null)
		{
			lifetime = mInvadeProxy.GetInvadeData.GetBuffBattleStopTime-(int)Game.GetTimeManager().serverTime;
			// When the battle countdown expires, the label is emptied instead of showing zero.
			if(lifetime <= 0)
			{
				lifetime = 0;
				mLabelLumberTime.text = null;
			}
			else
			{
				mLabelLumberTime.text = string.Format("[b]{0}" ,PublicFunction.TransTimeSecondIntToStringRemoveHour(lifetime));
			}
			
		}
		
	}
}
