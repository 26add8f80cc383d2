/*
 * Drives the hero-fragment panel. SetHeroFragMentData fills the labels, the fragment icon and the
 * owned/required count from a DRecruitHero, then loads the hero model and a shadow asynchronously
 * under modelPar. The hero id kept in tid is shared state that Refresh, model placement, the job
 * tip and the details window all read, so SetHeroFragMentData must run before any of them. Press
 * and drag events on moveBox set flags that Update turns into rotation of modelPar, and a tap
 * plays a special idle clip. The combine button checks ownership and fragment count before sending
 * a single combine request.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using System;

public class UI_HeroFragmentData : MonoBehaviour {

    public UISprite job;
	public UILabel tips;
	public Transform modelPar;
	public GameObject detailsBtn;
	public Transform iconPar;
	public UILabel name;
	public UILabel sum;
	public UILabel quality;
	public GameObject compoundBtn;
    public ItemGetWndComponent itemGetWnd;
    public UI_HeroJobTips jobTips;
    public UI_HeroDetailed heroDetailed;
    public GameObject close;
	public UISprite skill1;
	public UISprite skill2;
	public UISprite skill3;
    public UISprite[] giftSkillS;
	public UI_HeroSkillDetailed skillDetailed;
    public GameObject moveBox;
    public GameObject bg;
    /// <summary>
    /// True when the last drag went right, which Update turns into a negative rotation about Y.
    /// </summary>
    private bool spinROL = false;
    /// <summary>
    /// Set by a drag larger than one unit and cleared on release or on a small drag; Update rotates
    /// only while both this and isSpin are true.
    /// </summary>
    private bool moveBl = false;
    private bool isSpin = false;
    /// <summary>
    /// Degrees applied per frame, taken as half the absolute horizontal delta of the last drag.
    /// </summary>
    private float moveSum;
    private float updateInterval = 0.5f;
    private double lastInterval;
    GameObject heroModel;
    GameObject shadeModel;
    GameObject icon;
    int tid;
    DRecruitHero mdata;
    // Use this for initialization
    void Start () {
        // Both the close button and the background hide the panel; moveBox gets press, drag and
        // click, so the same area both spins and taps the model.
        UIEventListener.Get(close).onClick = MSGClose;
        UIEventListener.Get(bg).onClick = MSGClose;
        UIEventListener.Get(job.gameObject).onClick = MSGJob;
        UIEventListener.Get(detailsBtn).onClick = MSGHeroDetailed;
        UIEventListener.Get(compoundBtn).onClick = this.OnClickHeroCombineBtn;
        UIEventListener.Get(moveBox).onPress = OnPress;
        UIEventListener.Get(moveBox).onDrag = OnDrag;
        UIEventListener.Get(moveBox).onClick = OnClick;
    }

    void OnPress(GameObject go, bool isPressed)
    {
        isSpin = isPressed;
        // Releasing clears moveBl, so the model stops spinning at once instead of keeping the last
        // drag speed.
        if (!isPressed)
        {
            moveBl = false;
        }
    }

    void OnDrag(GameObject go, Vector2 delta)
    {
        // Deltas within ±1 count as no movement. Example: delta.x = 6 sets spinROL and moveBl and
        // gives moveSum = 3, so each Update rotates modelPar by -3 degrees about Y until a later
        // drag or the release changes the flags.
        if (delta.x > 1f)
        {
            spinROL = true;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else if (delta.x < -1f)
        {
            spinROL = false;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else
        {
            moveBl = false;
        }
    }

    void OnClick(GameObject go)
    {
        if (heroModel != null)
        {
            // The special clip starts only if it exists and is not already playing, so repeated
            // taps don't restart it; CutAnimation is scheduled after the clip's length to
            // cross-fade back to Idle.
            if (!heroModel.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle"))
            {
                if (heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
                {
                    heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
                    float animationTime = heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
                    Invoke("CutAnimation", animationTime);
                }
            }
        }
    }
    void CutAnimation()
    {
        // The model may have been replaced or destroyed during the delay, hence the null check.
        if (heroModel != null)
        {
            heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
    }
    void Update()
    {
        double realInterval = Time.realtimeSinceStartup;
        // Once the real-time check passes, rotation is applied every frame, but only while the
        // press is held and the last drag moved.
        if (realInterval > lastInterval + updateInterval)
        {
            if (!isSpin)
            {
                return;
            }
            if (!moveBl)
            {
                return;
            }
            if (modelPar != null)
            {
                if (spinROL)
                {
                    modelPar.transform.Rotate(0, -moveSum, 0);
                }
                else
                {
                    modelPar.transform.Rotate(0, moveSum, 0);
                }
            }
        }
    }
    public void SetHeroFragMentData(DRecruitHero info)
    {
        this.gameObject.SetActive(true);
        mdata = info;
        // tid is kept because Refresh rebuilds the data from it and later handlers look the hero
        // up by it.
        tid = info.HeroDB.HeroID;

		job.spriteName=CommonDefine.jobIcon(info.HeroDB.Job)[0];
		
		tips.text = Game.GetLanguageByKey (info.HeroDB.BriefDesID);

		// The previous icon object is passed back in; the returned icon is re-parented under
		// iconPar with zero position and unit scale.
		icon=Game.GetResourceManager ().GetIconByKey (icon,info.ItemDB.ItemID,IconType.HeroDebrisIcon,10,IconSize.Thick);
        icon.transform.parent = iconPar.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;

        name.text = CommonDefine.NameColor(info.ItemDB.ItemColor, Game.GetLanguageByKey(info.ItemDB.ItemName));
        // The owned count gets one color tag while it is below CombineCount and another once
        // enough fragments are held; for example, 12 of 30 uses the first and 30 of 30 the second.
        if (info.HeroDebris.count < info.ItemDB.CombineCount)
        {
            sum.text = Game.GetLanguageByKeyValue("HeroUI000046", string.Format("[c60000]{0}[-]/{1}", info.HeroDebris.count, info.ItemDB.CombineCount));
            
        }
        else
        {
            sum.text = Game.GetLanguageByKeyValue("HeroUI000046", string.Format("[148500]{0}[-]/{1}", info.HeroDebris.count, info.ItemDB.CombineCount));
            
        }
		itemGetWnd.ShowHeroFragmentWndInfo (info.ItemDB);
    // Model and shadow load asynchronously; SetHeroModel and SetShadeModel place them when their
    // callbacks arrive.
    Game.GetResourceManager().LoadResByKey(info.HeroDB.Model, SetHeroModel);
    Game.GetResourceManager().LoadResByKey("ActorShadow", SetShadeModel);
		 
    }

    void ShowGiftSkill(SanGuo.DB.HeroGift heroGift)
    {
    }

	public void Refresh() {
        PlayerBagProxy proxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        // Rebuilds the fragment data from tid so the count reflects the current bag, for example
        // after a combine; only the count label is updated.
        mdata = new DRecruitHero(tid);
        if (mdata.HeroDebris.count < mdata.ItemDB.CombineCount)
        {
            sum.text = Game.GetLanguageByKeyValue("HeroUI000046", string.Format("[c60000]{0}[-]/{1}", mdata.HeroDebris.count, mdata.ItemDB.CombineCount));

        }
        else
        {
            sum.text = Game.GetLanguageByKeyValue("HeroUI000046", string.Format("[148500]{0}[-]/{1}", mdata.HeroDebris.count, mdata.ItemDB.CombineCount));

        }
	}

    void MSGSkill(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonClick);
        int skillId = 0;
        // The skill id is the clicked object's name; a name that does not parse leaves 0, for
        // which UI_HeroSkill.SetHeroSkillInfo changes nothing, though the panel is still shown.
        int.TryParse(go.name, out skillId);
        skillDetailed.ShowSkillDetailed(skillId);
    }

    void MSGGiftSkill(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonClick);
        int id = 0;
        int.TryParse(go.name, out id);
        // Grade 0 is passed, so UI_HeroSkill shows any gift whose GiftLv is above 0 as locked.
        skillDetailed.ShowSkillGiftProp(id, 0);
    }

    void SetHeroModel(string id, UnityEngine.Object obj,object userData=null)
    {
        // The previous model is destroyed first, so repeated loads don't stack models under
        // modelPar.
        NGUITools.DestroyImmediate(heroModel);
        if (obj != null)
        {
            GameObject _obj = Instantiate(obj) as GameObject;
            float showSize = _obj.transform.localScale.x;
            float scale = 256;
            heroModel = _obj;
            _obj.transform.parent = modelPar;
            modelPar.gameObject.layer = 9;
            _obj.transform.localRotation = new Quaternion(0, 180, 0, 0);
            // Scale is fixed at 256 whatever the prefab's own scale is; modelPar is then moved to
            // the hero's NewScale entries 0 to 2, used as a local position.
            _obj.transform.localScale = new Vector3(scale, scale, scale);
            _obj.transform.localPosition = Vector3.zero;
            modelPar.transform.localPosition = new Vector3(((DBStore)DBStore.instance).getHero(tid).NewScale[0], ((DBStore)DBStore.instance).getHero(tid).NewScale[1], ((DBStore)DBStore.instance).getHero(tid).NewScale[2]);
        }
    }

    void SetShadeModel(string id, UnityEngine.Object obj, object userData = null)
    {
        NGUITools.DestroyImmediate(shadeModel);
        GameObject _obj = Instantiate(obj) as GameObject;
        float showSize = _obj.transform.localScale.x;
        float scale = 80 * showSize;
        shadeModel = _obj;
        _obj.transform.parent = modelPar;
        modelPar.gameObject.layer = 9;
        _obj.transform.localRotation = new Quaternion(0, 180, 0, 0);
        _obj.transform.localScale = new Vector3(scale, scale, scale);
        _obj.transform.localPosition = Vector3.zero;
        // This last assignment replaces the scale computed above, so the shadow always ends at
        // 400.
        shadeModel.transform.localScale = new Vector3(400, 400, 400);
    }

    void MSGHeroDetailed(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonClick);


        Dictionary<CommonDefine.HeroProperty, int> _dic = new Dictionary<CommonDefine.HeroProperty, int>();

        // The details window receives tid as its argument and opens on the top UI layer.
        Game.GetUIManager().OpenWnd(HeroDetailedWnd.NAME, true, false, tid, EUILayer.MaxLayer);
    }

    void MSGJob(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonClick);
        // Looks the job up again by tid and hands it to UI_HeroJobTips, which shows itself only
        // for the jobs it lists.
        jobTips.SetJobTips(((DBStore)DBStore.instance).getHero(tid).Job);

    }

    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.ButtonCanc);
        this.gameObject.SetActive(false);
    }

    public void OnClickHeroCombineBtn(GameObject obj)
    {
        HeroProxy proxy = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        if (proxy != null)
        {
            // An owned hero can't be combined again, and a missing proxy also aborts without any
            // message.
            if (proxy.InHeroList(mdata.HeroDB.HeroID))
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.Error);
                Facade.Instance.SendNotification(NotificationName.MSG_NOTITE_NOTIFICAION, Game.GetLanguageByKey("BagUIName00000017"));
                return;
            }
        }
        else
        {
            return;
        }

        // Integer division gives how many heroes the fragments could make, but only one is
        // requested per click. Example: 75 fragments with CombineCount 30 give 2, clamped to 1; 20
        // fragments give 0 and show the BagUIName00000007 notice.
        ushort CombineNum = (ushort)(mdata.HeroDebris.count / mdata.ItemDB.CombineCount);
        if (CombineNum > 0)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.HeroGrade);
            CombineNum = 1;
            PlayerBagProxy.SendCombineHeroFrag((uint)mdata.HeroDebris.id, CombineNum, mdata.ItemDB.CombineCount, (uint)mdata.HeroDB.HeroID);
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.Error);
            Facade.Instance.SendNotification(NotificationName.MSG_NOTITE_NOTIFICAION, Game.GetLanguageByKey("BagUIName00000007"));
        }
    }
}
