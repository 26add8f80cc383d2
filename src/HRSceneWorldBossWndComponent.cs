using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;
using ProtoBuf;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class HRSceneWorldBossWndComponent : MonoBehaviour
{
    public bool DebugSign = true;
    public UIShowGiftWorldBoss mUIShowGiftWorldBoss;
    public UIShowRankWorldBoss mUIShowRankWorldBoss;
    public WorldBossProxy mWorldBossProxy;
    bool hasbuildbossmodel = false;

    void Start()
    {
        DebugSign =false;
        BoxCollider[] bcArray;
        bcArray = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in bcArray)
        {
            UIEventListener uieListener = UIEventListener.Get(bc.gameObject);
            uieListener.onClick = DealClickUIButton;
        }
        UITexture texture = PublicFunction.GetComponentByLocalPath<UITexture>(this.gameObject,"Texture1");
        texture.SetDimensions((int)(Game.GetUIRootSize().x),( int)(Game.GetUIRootSize().y));
        WorldBossProxy.ReqWBossBaseInfo();
    }

    void Update()
    {
        if(!isSpin)
            return;
        if(!moveBl)
            return;
        if (heroModel != null)
        {
            if (spinROL)
            {
                heroModel.transform.Rotate(0,moveSum, 0);
            }else{
                heroModel.transform.Rotate(0,-moveSum, 0);
            }
        }
    }

    private SanGuo.Protocol.NGAckWBossBaseInfo sNGAckWBossBaseInfo;
    //世界BOSS服务器数据返回
    public void AckWBossBaseInfo() {
        mWorldBossProxy = Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
        if(mWorldBossProxy==null||mWorldBossProxy.GetNGAckWBossBaseInfo()==null){
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
            return;
        }
        InitData();
    }
    public void NtyBossBorn()
    {
        mWorldBossProxy = Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
        if(mWorldBossProxy==null||mWorldBossProxy.GetNGAckWBossBaseInfo()==null){
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
            return;
        }
        InitData();
    }
    /// <summary>
    /// 世界boss战场信息
    /// </summary>
    public void AckFightwbossBattleGround() {
    }
    public void AckFightwbossBattleCommit() {
    }

    private int opentime = 0;
    private UILabel ReadyLab;
    //挑战世界BOSS服务器数据返回
    public void AckWBSSDamangeRank() {
        mUIShowRankWorldBoss.OpenUI(this,isopenrand);
        isopenrand = false;
    }
    //开启宝箱服务器数据返回
    public void AckWBSSReward() {
        TweenRotation RotTween = PublicFunction.GetComponentByLocalPath<TweenRotation>(this.gameObject, "PanelBg/Right/TopLeft/BtnLeft3");
        RotTween.enabled = mWorldBossProxy.GetWorldBossHasGift();
    

        mUIShowGiftWorldBoss.InitData();
        mUIShowGiftWorldBoss.SetBtnAct();

        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        mRecyclingProxy.mRecyclingGoodsList.Clear();
        mRecyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");;

        ErrorCodeWnd.ItemCoinCollect smcs = new ErrorCodeWnd.ItemCoinCollect();
        for (int i = 0; i < mWorldBossProxy.GetGiftList().Count; ++i)
        {
            ErrorCodeWnd.ItemCoinCollectInfo coinInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
            coinInfo.tid = mWorldBossProxy.GetGiftList()[i].id;
            coinInfo.type = 0;
            coinInfo.count = (int)mWorldBossProxy.GetGiftList()[i].count;
            smcs.collects.Add(coinInfo);
        }
        
        smcs.useItemPos = false;
        smcs.playItemScale = false;
        smcs.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;

        Facade.Instance.SendNotification(NotifyDefine.MSG_ROLL_ITEMSCOINS_GOT, smcs);
        
    }
    //挑战购买服务器数据返回
    public void AckWBSSBuyFightTimes() {
        UILabel Lesstime = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Right/Lesstime");
        Lesstime.text = string.Format("[b]{0}",sNGAckWBossBaseInfo.remainfightcount);
    }

    void oneOneRun() {
        if (ReadyLab != null && opentime > 0)
        {
            opentime--;
	        if(sNGAckWBossBaseInfo!=null&&sNGAckWBossBaseInfo.remainTimeSec>0){
	        	ReadyLab.text = string.Format(Game.GetLanguageByKey("TimeLimit004"), PublicFunction.TransTimeSecondIntToString(opentime));
	        }else{
	        	ReadyLab.text = string.Format(Game.GetLanguageByKey("WorldBoss00006"), PublicFunction.TransTimeSecondIntToString(opentime));
        	}
            if (opentime == 0)
            {
                opentime=-1;
                WorldBossProxy.ReqWBossBaseInfo();
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData() {
        if (mWorldBossProxy.GetNGAckWBossBaseInfo()==null) {
        	#if DJ_DEBUG
        		Debug.LogWarning("mWorldBossProxy.GetNGAckWBossBaseInfo == null");
            	sNGAckWBossBaseInfo = new SanGuo.Protocol.NGAckWBossBaseInfo();
            	sNGAckWBossBaseInfo.hp = 40000;
            	sNGAckWBossBaseInfo.orihp = 50000;
            	sNGAckWBossBaseInfo.buytimes = 1;
            	sNGAckWBossBaseInfo.lv = (uint)Random.Range(1,99);
            	sNGAckWBossBaseInfo.bossid = (uint)Random.Range(1,5);
        	#else
        		Game.GetAudioManager().PlayUIAudio(700007);
            	Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
            	return;
        	#endif
        }else{
            sNGAckWBossBaseInfo = mWorldBossProxy.GetNGAckWBossBaseInfo();
        }

        List<int> bossidlist = DBStore.instance.getWorldBossBase((int)(BaseValueItem.bossid)).Value;
        objparent = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "HeroModel/Camera").gameObject;//模型默认值
        PublicFunction.DestoryTargeAllChildren(objparent);
        int currentTimeInt = Game.GetTimeManager().serverRemainTime()%86400;
            List<int> timeLimit = DBStore.instance.getWorldBossBase((int)(BaseValueItem.time)).Value;
        if (currentTimeInt > timeLimit[1])
        {
            System.DateTime servertime=Game.GetTimeManager().serverDataTime();
            int index;
            if (bossidlist.Count <= (int)servertime.DayOfWeek + 1)
            {
                index = bossidlist[0];
            }
            else
            {
                index = bossidlist[(int)servertime.DayOfWeek + 1];
            }
            sNGAckWBossBaseInfo.bossid = (uint)index;
        }
        SanGuo.DB.WorldBoss WorldBoosInfo = DBStore.instance.WorldBossDic()[(int)sNGAckWBossBaseInfo.bossid];
		
		Game.GetResourceManager().LoadResByKey(DBStore.instance.getMonsterBase(WorldBoosInfo.MonsterID).Model, SetHeroModel);//模型

        //旋转
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/BtnRunHero").gameObject).onPress= OnPress;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/BtnRunHero").gameObject).onDrag= OnDrag;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/BtnRunHero").gameObject).onClick= OnClick;

        Transform PanelBg = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg");
        Transform Readyobj = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelReady");
        
        ReadyLab = PublicFunction.GetComponentByLocalPath<UILabel>(Readyobj.gameObject, "ReadyLab");
        CancelInvoke("oneOneRun");
        if ((int)sNGAckWBossBaseInfo.remainTimeSec > 0) {//还有时间战斗
            opentime = (int)(sNGAckWBossBaseInfo.remainTimeSec);
            InvokeRepeating("oneOneRun", 0f, 1f);
            PanelBg.gameObject.SetActive(false);
            Readyobj.gameObject.SetActive(true);
        }else if(currentTimeInt < timeLimit[0] || currentTimeInt>timeLimit[1] || sNGAckWBossBaseInfo.hp == 0 || sNGAckWBossBaseInfo.orihp == 0){
            if (currentTimeInt < timeLimit[0])
            {
                opentime = timeLimit[0] - currentTimeInt;
                InvokeRepeating("oneOneRun", 0f, 1f);
            }
            else if(currentTimeInt>timeLimit[1])
            {
            	opentime = 24*3600-currentTimeInt+timeLimit[0];
                InvokeRepeating("oneOneRun", 0f, 1f);
            }else{
            	ReadyLab.text =  string.Format(Game.GetLanguageByKey("Des0xD724"));
            	opentime = -1;
            }
            PanelBg.gameObject.SetActive(false);
            Readyobj.gameObject.SetActive(true);
        }else{
            opentime =-1;
            PanelBg.gameObject.SetActive(true);
            Readyobj.gameObject.SetActive(false);

            if (!hasbuildbossmodel)
            {
                UILabel NameTips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Right/NameTips");
                UILabel Describe = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Right/Des");
                UILabel Des1 = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Right/Tips1/Text");
                UILabel Des2 = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Right/Tips2/Text");
                UILabel Des3 = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Right/Tips3/Text");

                NameTips.text = Game.GetLanguageByKey(WorldBoosInfo.Name);
                Describe.text = Game.GetLanguageByKey(WorldBoosInfo.BossInfo);
                Des1.text = Game.GetLanguageByKey(WorldBoosInfo.BossDes);
                Des2.text = Game.GetLanguageByKey(WorldBoosInfo.BossSkillDes);
                Des3.text = Game.GetLanguageByKey(WorldBoosInfo.BuffHeroDes);

                UIGrid GiftGrid1 = PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject, "PanelBg/Right/Gift1");
                UIGrid GiftGrid2 = PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject, "PanelBg/Right/Gift2");
                for (int i = 0; i < GiftGrid1.transform.childCount; i++)
                {
                    if (i < WorldBoosInfo.ChallengeAward.Count)
                    {
                        GiftGrid1.transform.GetChild(i).gameObject.SetActive(true);
                        SetPic(GiftGrid1.transform.GetChild(i).gameObject, WorldBoosInfo.ChallengeAward[i].id, IconType.ItemIcon, WorldBoosInfo.ChallengeAward[i].count);
                    }
                    else
                    {
                        GiftGrid1.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
                for (int i = 0; i < GiftGrid2.transform.childCount; i++)
                {
                    if (i < WorldBoosInfo.KillAward.Count)
                    {
                        GiftGrid2.transform.GetChild(i).gameObject.SetActive(true);
                        SetPic(GiftGrid2.transform.GetChild(i).gameObject, WorldBoosInfo.KillAward[i].id, IconType.ItemIcon, WorldBoosInfo.KillAward[i].count);
                    }
                    else
                    {
                        GiftGrid2.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
                GiftGrid1.Reposition();
                GiftGrid2.Reposition();
                hasbuildbossmodel = true;
            }

            TweenRotation RotTween = PublicFunction.GetComponentByLocalPath<TweenRotation>(this.gameObject, "PanelBg/Right/TopLeft/BtnLeft3");
            RotTween.enabled = mWorldBossProxy.GetWorldBossHasGift();
     
            UILabel curDamage = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "TopLeft/curDamage");
            UILabel curRank = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "TopLeft/curRank");
            if (sNGAckWBossBaseInfo.curDamage > 0)
            {
                curDamage.text = string.Format("[b]{0}",sNGAckWBossBaseInfo.curDamage);
            }
            if (sNGAckWBossBaseInfo.curRank > 0)
            {
                curRank.text = string.Format("[b]{0}",sNGAckWBossBaseInfo.curRank);
            }

            UILabel bosslv = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Lv");
            UILabel Lesstime = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Right/Lesstime");
            
            //血量
            UISprite HP = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/HPSprite");
            UILabel HPLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/HPLabel");
            UIGrid HpGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject, "PanelBg/Right/HeroList");
            List<int> HeroList = new List<int>();
            WorldBoosInfo.BuffHeroList.ForEach(x => HeroList.Add(x));
            sNGAckWBossBaseInfo.heroList.ForEach(x => HeroList.Add((int)x));
            for (int i = 0; i < HpGrid.transform.childCount; i++)
            {
                if (i < HeroList.Count)
                {
                    HpGrid.transform.GetChild(i).gameObject.SetActive(true);
                    SetPic(HpGrid.transform.GetChild(i).gameObject, HeroList[i], IconType.HeroIcon);
                }
                else
                {
                    HpGrid.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            HpGrid.Reposition();

            bosslv.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), sNGAckWBossBaseInfo.lv);
            Lesstime.text =string.Format("[b]{0}",sNGAckWBossBaseInfo.remainfightcount);
            double orihp = (double)(sNGAckWBossBaseInfo.orihp);
            double curHp = (double)(sNGAckWBossBaseInfo.hp);
            if (orihp <= 0)
            {
                HP.SetDimensions(2, 28);
            }
            else
            {
                HP.SetDimensions((int)(250 * curHp / orihp), 28);
            }
            HPLabel.text = string.Format("[b]{0}/{1}", curHp, orihp);
        }
    }
    bool spinROL = false;
    bool moveBl = false;
    bool isSpin = false;
    float moveSum = 0;
    void OnPress(GameObject go, bool isPressed) {
        isSpin = isPressed;
        if(!isPressed){
            moveBl = false;
        }
    }
    void OnDrag(GameObject go, Vector2 delta) {
        if (delta.x > 1f)
        {
            spinROL = true;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x)*0.5f;
        }
        else if (delta.x < -1f)
        {
            spinROL = false;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x)*0.5f;
        }else{
            moveBl = false;
        }
    }
    void OnClick(GameObject go) {
        if (heroModel != null && !heroModel.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle") && heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
        {
            if(sNGAckWBossBaseInfo!=null){
            if (DBStore.instance.WorldBossDic().ContainsKey((int)(sNGAckWBossBaseInfo.bossid)))
            {
                SanGuo.DB.WorldBoss WorldBoosInfo = DBStore.instance.WorldBossDic()[(int)(sNGAckWBossBaseInfo.bossid)];
                if (WorldBoosInfo != null)
                {
                    if (WorldBoosInfo.ClickSound != 0)
                    {
                        Game.GetAudioManager().PlayUIAudio(WorldBoosInfo.ClickSound, WorldBoosInfo.ClickSoundDelay);
                    }
                }
            }
            }
        	heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
            float _ReadyCD = heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
            Invoke("CutAnimation",_ReadyCD);
        }
    }
    void CutAnimation(){
        if (heroModel != null)
        {
            heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
    }
    bool isopenrand = false;
    


    #region///模型展示
    GameObject heroModel;
    GameObject objparent;
    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (obj != null)
        {
            if (this == null)
            {
                return;
            }
            if (objparent.gameObject == null)
            {
                return;
            }

            GameObject bossmodel = GameObject.Instantiate(obj) as GameObject;
            if (bossmodel.gameObject == null)
            {
                return;
            }
            Vector3 modelPosition = new Vector3(0, -600, 3500);

            SanGuo.DB.WorldBoss WorldBoosInfo = DBStore.instance.WorldBossDic()[(int)(sNGAckWBossBaseInfo.bossid)];

            float Zoom = WorldBoosInfo.Zoom;
            bossmodel.transform.parent = objparent.transform;
            PublicFunction.DestoryTargeAllChildren(objparent, bossmodel);
            bossmodel.transform.localEulerAngles = new Vector3(0, -160, 0);
            bossmodel.transform.localScale = new Vector3(Zoom, Zoom, Zoom);
            bossmodel.transform.localPosition = modelPosition;

            heroModel = bossmodel;

            Animation anim = PublicFunction.GetComponentByLocalPath<Animation>(bossmodel.gameObject, "Mesh");
            if (anim != null)
            {
                if (sNGAckWBossBaseInfo != null)
                {

                    if (DBStore.instance.WorldBossDic().ContainsKey((int)(sNGAckWBossBaseInfo.bossid)))
                    {
                        if (WorldBoosInfo != null)
                        {
                            if (WorldBoosInfo.OpenSound.Count == WorldBoosInfo.OpenSoundDelay.Count)
                            {
                                for (int i = 0; i < WorldBoosInfo.OpenSound.Count; i++)
                                {
                                    Game.GetAudioManager().PlayUIAudio(WorldBoosInfo.OpenSound[i], WorldBoosInfo.OpenSoundDelay[i]);
                                }
                            }
                        }
                    }

                }		      
                anim.Play("Attack02");
                anim.PlayQueued("Idle");
                anim.clip = anim.GetClip("Idle");
            }
            if (heroModel == null)
            {
                Debug.LogWarning("heroModel == null");
                return;
            }

            if (heroModel.GetComponent<CapsuleCollider>() != null)
            {
                GameObject.DestroyImmediate(heroModel.GetComponent<CapsuleCollider>());
            }
        }
    }
    #endregion

    #region/icon图标相关
    GameObject SetPic(GameObject objs, int id, IconType mIconType = IconType.HeroIcon, int count = 0)
    {
        bool hasIcon = false;
        GameObject Icon = null;
        Transform objtran = objs.transform;
        for (int i = 0; i < objtran.childCount; i++)
        {
            GameObject childgo = objtran.GetChild(i).gameObject;
            if (childgo.name == "BtnIcon")
            {
                Icon = Game.GetResourceManager().GetIconByKey(childgo, id, mIconType, 20, IconSize.Fine);
                hasIcon = true;
            }
        }
        if (!hasIcon)
        {
            Icon = Game.GetResourceManager().GetIconByKey(Icon, id, mIconType, 20, IconSize.Fine);
        }
        Icon.transform.parent = objs.transform;
        Icon.transform.localPosition = new Vector3(0, 0, 0);
        Icon.transform.localScale = Vector3.one;
        Icon.name = "BtnIcon";
        UIEventListener buttonlistener = UIEventListener.Get(Icon.gameObject);
        buttonlistener.onClick = DealClickUIButton;
        if (count > 0)
        {
            Icon.GetComponent<UIIconManager>().SetIconCount(count);
        }
        return Icon;
    }
    #endregion

    /// <summary>
    /// 处理点击UI事件
    /// </summary>
    /// <param name="clickBtn"></param>
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
        }
        else if (clickBtn.name.Equals("battleBtn")) {
            #if DJ_DEBUG
                Debug.LogWarning("点击挑战");
            #endif
            Game.GetAudioManager().PlayUIAudio(01001);//声音
            if(mWorldBossProxy.GetNGAckWBossBaseInfo().remainfightcount<=0){
                Facade.Instance.SendNotification(NotifyDefine.MSG_WARN_INFO_SHOW, string.Format(Game.GetLanguageByKey("Des0xDC16")));
                return;
            }
            
            EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
            data.index = (int)mWorldBossProxy.GetNGAckWBossBaseInfo().bossid;
            data.embattleType = EmbattleProxy.EmbattleType.WorldBoss;
            data.value4 = mWorldBossProxy.GetNGAckWBossBaseInfo().heroList;

            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnLeft1")) {
            #if DJ_DEBUG
                Debug.LogWarning("点击说明");
            #endif
            Game.GetAudioManager().PlayUIAudio(01001);//声音
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.WorldBoss, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnLeft2"))
        {
            Game.GetAudioManager().PlayUIAudio(01001);//声音
            mWorldBossProxy.ReqWBSSDamangeRank(true);
            isopenrand = true;
        }
        else if (clickBtn.name.Equals("BtnLeft3"))
        {
            Game.GetAudioManager().PlayUIAudio(01001);//声音
            mUIShowGiftWorldBoss.OpenUI(this);
        }
        else if(clickBtn.name.Equals("BtnBuyTime")){
            if (DBStore.instance.getWorldBossBase((int)(BaseValueItem.times)).Value.Count <=mWorldBossProxy.GetNGAckWBossBaseInfo().buytimes)
            {
                Facade.Instance.SendNotification(NotifyDefine.MSG_WARN_INFO_SHOW, string.Format(Game.GetLanguageByKey("Des0xFa09")));
                Game.GetAudioManager().PlayUIAudio(01002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(01001);//声音
            int buyCost = DBStore.instance.getWorldBossBase((int)(BaseValueItem.times)).Value[(int)mWorldBossProxy.GetNGAckWBossBaseInfo().buytimes];
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("Arena00000044"),buyCost,Game.GetLanguageByKey( DBStore.instance.getCoin(1).CoinName),1),DoBtnBuyTime);
            
            PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		
            mPlayerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_BETTLE_HUANYIN, 1, buyCost, (int)mWorldBossProxy.GetNGAckWBossBaseInfo().buytimes);
        }
	else if (clickBtn.name.Equals("BtnIcon")) {
		if(clickBtn.transform.parent.parent.name.Equals("Gift1")||clickBtn.transform.parent.parent.name.Equals("Gift2")){
			VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			int itemid = clickBtn.GetComponent<UIIconManager>().tid;
			Game.GetAudioManager().PlayUIAudio(01001);//声音
			mVIPProxy.OpenTipById(itemid);
		}
	}
    }

    void DoBtnBuyTime()
    {
        
        mWorldBossProxy.ReqWBSSBuyFightTimes();
    }
}
