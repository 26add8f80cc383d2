/*
 * Counts down the special shop's remaining time and removes its NPC when the time runs out.
 * Initdata shows NPC15 if the shop is open, computes the remaining time for players below a VIP
 * threshold, and starts a one-second tick once the level requirement is met. At zero, EndMove
 * hides NPC15 and plays a copy of the Fly effect, and the window hides itself.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using SanGuo.DB;
public class UISpecialShop : MonoBehaviour {
	MallProxy Mallproxys;
	PlayerProxy proxy;
	PlayerBaseInfo info ;
	UILabel mLabel;
	/// <summary>
	/// Remaining seconds are shop entry 2015's unRemianTimestamp plus getSpeBase(5) minus the
	/// server time. For example, 1000 + 600 - 1500 = 100.
	/// </summary>
	public long Lesstime;
	public bool EndTest=false;
	GameObject MainSceneModel;
	// Use this for initialization
	void Start () {

		Initdata();
	}

	public void Initdata()
	{
		Mallproxys = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;

		if(MainSceneModel==null)
			MainSceneModel = GameObject.Find("MainSceneModel");
		if(MainSceneModel!=null)
		{
			Transform obj = PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,"Post/NPC15");
			if(obj!=null)
			    obj.gameObject.SetActive(Mallproxys.GetSpecialShopIsOpen());
		}

		mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Time");


		uint times = (uint)(Game.GetTimeManager().serverTime);
		proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		info = proxy.playerBaseInfo;
		// At or above the VIP level from getSpeBase(3), the label stays empty and the window is
		// shown. Below it, the window shows only while time remains, and it is hidden when entry
		// 2015 is missing.
		if (info.vipLevel < DBStore.instance.getSpeBase(3).Value) {
			if(Mallproxys.mSpecialShopList.ContainsKey(2015))
			Lesstime = Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - times;
			else
				Lesstime = 0;
			if (Lesstime > 0) {
				mLabel.text = PublicFunction.TransTimeSecondIntToString (Lesstime);
				gameObject.gameObject.SetActive (true);
			} else {
				
				gameObject.gameObject.SetActive (false);
			}
			
		} else {
			mLabel.text = null;
			gameObject.gameObject.SetActive (true);

		}
		// Below the open level of function 12, the window is hidden and no tick starts.
		if (info.level >= DBStore.instance.getFunctionOpen(12).OpenLevel) {
			InvokeRepeating ("fiveSecondRun", 0.0f, 1f);
		}
		else
			gameObject.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (EndTest) {
			EndMove();
			gameObject.SetActive(false);
			EndTest=false;
		}
	}

	private void fiveSecondRun()
	{

		if (mLabel != null) {

			// Once Lesstime reaches zero it is no longer recomputed, so later ticks change
			// nothing.
			if(Lesstime > 0 && info.vipLevel < DBStore.instance.getSpeBase(3).Value)
			{
				uint times = (uint)(Game.GetTimeManager().serverTime);
				if(Mallproxys.mSpecialShopList.ContainsKey(2015))
					Lesstime =Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - times;
				mLabel.text = PublicFunction.TransTimeSecondIntToString (Lesstime);

				if(Lesstime <=0)
				{

					EndMove();
					gameObject.SetActive(false);
					
				}
			}
			if(info.vipLevel>= DBStore.instance.getSpeBase(3).Value)
				mLabel.text = null;

		}

	}
	private void EndMove()
	{
		if(MainSceneModel==null)
			MainSceneModel = GameObject.Find("MainSceneModel");
		if(MainSceneModel==null)
			return;
		Transform py = PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,"Post/NPC15");
		Transform posts = PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,"Post/Fly");
		if(py==null)
			return;
		if(posts==null)
			return;
		py.gameObject.SetActive(false);
		// A copy of Fly plays under the same parent and is destroyed after 18 seconds. The
		// template itself is left as it is.
		GameObject mParticle =GameObject.Instantiate(posts.gameObject);
		mParticle.transform.parent = posts.transform.parent;
		
		mParticle.transform.localScale = posts.transform.localScale;

		mParticle.transform.localPosition = posts.transform.localPosition;
		mParticle.SetActive(true);
		Destroy(mParticle,18);
	}
}
