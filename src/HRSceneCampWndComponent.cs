/*
 * Runs the faction selection window in two modes chosen by CampProxy.mBianType: first-time
 * joining, and switching away from the player's current faction. Start routes every collider's
 * click to DealClickUIButton, sets up the buttons for the active mode and hides the tip panels.
 * InitData then reads member counts from CampProxy.CampRolesNumData, finds the card sprites,
 * suggests the least crowded faction and highlights it. Clicks change mCamp, which ShowChooseGift
 * and ChooseCampRiften render. Confirmed joins go to CampProxy.SendCampJoin. The click checks
 * depend on list, mCamp and mChooseCampSign as InitData leaves them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

/// <summary>
/// Faction ids 1 to 4 also name the card child objects, so GetComponentByLocalPath(id.ToString())
/// finds a faction's card.
/// </summary>
public class HRSceneCampWndComponent : MonoBehaviour
{
    // 数据代理
    private CampProxy proxy;
    /// <summary>
    /// Faction currently selected on screen; it starts as the suggestion from InitData and changes
    /// when a card's Choose1 button is clicked.
    /// </summary>
    public int mCamp;
    private Vector3 first = Vector3.zero;
    private Vector3 second = Vector3.zero;
    public bool ShuaXing;
    public GameObject FBI;
    private bool moves;

    protected UISprite Card1;
    protected UISprite Card2;
    protected UISprite Card3;
    protected UISprite Card4;
    protected GameObject mLeft;
    protected UISprite Card1Model;
    protected UISprite Card2Model;
    protected UISprite Card3Model;
    protected UISprite Card4Model;
    protected GameObject BtnShowTips1;
    protected GameObject BtnShowTips2;
    protected GameObject BtnShowTips3;
    protected GameObject BtnShowTips4;
    protected GameObject BtnShowTips5;
    protected GameObject mCase;



    protected UISprite CampBackground1;
    protected UISprite CampBackground2;
    protected UISprite CampBackground3;
    protected UISprite CampBackground4;
    /// <summary>
    /// Member counts by faction id, copied from the list in InitData.
    /// </summary>
    protected int campCount1;
    protected int campCount2;
    protected int campCount3;
    protected int campCount4;
    protected int oldcamp;
    /// <summary>
    /// Suggested faction fixed by InitData; a join for exactly this faction is sent through
    /// sendjoin1 instead of sendjoin.
    /// </summary>
    public int mChooseCampSign;
    /// <summary>
    /// Replaced in Start and InitData by the registered PlayerProxy and its base info; info.campID
    /// is the player's present faction, which is compared against mCamp before a switch.
    /// </summary>
    PlayerProxy proxy1 = new PlayerProxy();
    PlayerBaseInfo info = new PlayerBaseInfo();
    public bool DebugSign = true;

    void Start()
    {
        /// 添加组件Listener
        BoxCollider[] allBoxcpts = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bCpt in allBoxcpts)
        {
            // The true argument to GetComponentsInChildren includes inactive children, so panels
            // hidden now still get the handler; DealClickUIButton tells the buttons apart by
            // GameObject name.
            UIEventListener.Get(bCpt.gameObject).onClick = DealClickUIButton;
        }
        
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        mCase = this.gameObject.GetComponentByLocalPath<Transform>("Case").gameObject;

        FBI = this.gameObject.GetComponentByLocalPath<Transform>("FBI").gameObject;
        // FBI starts hidden; the FBIb button hides it again.
        FBI.SetActive(false);
        
        proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;

        // When proxy.mBianType is set, the window opens in switch mode, with CloseBtn1 and Btn3
        // shown instead of CloseBtn.
        if (proxy.mBianType)
        {
            this.gameObject.GetComponentByLocalPath<Transform>("Anchor/CloseBtn1").gameObject.SetActive(true);
            this.gameObject.GetComponentByLocalPath<Transform>("Anchor/CloseBtn").gameObject.SetActive(false);
            this.gameObject.GetComponentByLocalPath<Transform>("Right").gameObject.SetActive(false);
            this.gameObject.GetComponentByLocalPath<Transform>("Btn3").gameObject.SetActive(true);
            // Btn3 is shown but moved to x = 1000; the Choose11 handler later compares Btn3's
            // position with exactly this vector to detect switch mode.
            this.gameObject.GetComponentByLocalPath<Transform>("Btn3").localPosition = new Vector3(1000,0,0);
            // The player's current faction card is found by its id name; it is painted black with
            // its alpha kept and its Choose1 button hidden, so it cannot be picked.
            UISprite cpt1 = this.gameObject.GetComponentByLocalPath<UISprite>(info.campID.ToString());
            if (cpt1 != null)
            {
                cpt1.color = new Color(0, 0, 0, cpt1.color.a);
                cpt1.gameObject.GetComponentByLocalPath<Transform>("Choose1").gameObject.SetActive(false);
            }
            
        }
        else
        {
            this.gameObject.GetComponentByLocalPath<Transform>("Anchor/CloseBtn1").gameObject.SetActive(false);
            this.gameObject.GetComponentByLocalPath<Transform>("Anchor/CloseBtn").gameObject.SetActive(true);
            this.gameObject.GetComponentByLocalPath<Transform>("Right").gameObject.SetActive(false);
            this.gameObject.GetComponentByLocalPath<Transform>("Btn3").gameObject.SetActive(false);
            
        }

        BtnShowTips1 = this.gameObject.GetComponentByLocalPath<Transform>("SpriteBG1/Sprite1").gameObject;
        BtnShowTips2 = this.gameObject.GetComponentByLocalPath<Transform>("SpriteBG2/Sprite1").gameObject;
        BtnShowTips3 = this.gameObject.GetComponentByLocalPath<Transform>("SpriteBG3/Sprite1").gameObject;
        BtnShowTips4 = this.gameObject.GetComponentByLocalPath<Transform>("SpriteBG4/Sprite1").gameObject;
        BtnShowTips5 = this.gameObject.GetComponentByLocalPath<Transform>("SpriteBG5/Sprite1").gameObject;

        // The gold label shows the integer parsed from camp table entry 1; int.Parse throws if
        // that value is not an integer.
        this.gameObject.GetComponentByLocalPath<UILabel>("1/Background/gold").text = string.Format("[b]{0}", int.Parse(DBStore.instance.getCampBase(1).Value));
        this.gameObject.GetComponentByLocalPath<UILabel>("2/Background/gold").text = string.Format("[b]{0}", int.Parse(DBStore.instance.getCampBase(1).Value));
        this.gameObject.GetComponentByLocalPath<UILabel>("3/Background/gold").text = string.Format("[b]{0}", int.Parse(DBStore.instance.getCampBase(1).Value));
        this.gameObject.GetComponentByLocalPath<UILabel>("4/Background/gold").text = string.Format("[b]{0}", int.Parse(DBStore.instance.getCampBase(1).Value));

        // All five tip panels start hidden; the BtnShowTips handlers show at most one at a time.
        BtnShowTips1.SetActive(false);
        BtnShowTips2.SetActive(false);
        BtnShowTips3.SetActive(false);
        BtnShowTips4.SetActive(false);
        BtnShowTips5.SetActive(false);


    }
    void Update()
    {
    }


    /// <summary>
    /// 阵营数据
    /// </summary>
    private List<NGCampScore> list = new List<NGCampScore>();
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData()
    {
        // Proxies are fetched again here, so these fields do not depend on Start having run first.
        proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        list = proxy.CampRolesNumData;
        Transform parent = this.transform;
        // Direct children named "1" to "4" are the faction cards, and "Left" holds the model
        // slots. A card's Background is taken only if its id appears in list, and all four
        // backgrounds are used unconditionally further down, so list must contain ids 1 to 4.
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject childobj = parent.GetChild(i).gameObject;
            if (childobj.name == "1")
            {
                Card1 = childobj.GetComponent<UISprite>();

                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].campId == 1)
                    {
                        CampBackground1 = childobj.gameObject.GetComponentByLocalPath<UISprite>("Background");
                        break;
                    }
                }


            }
            else if (childobj.name == "2")
            {
                Card2 = childobj.GetComponent<UISprite>();

                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].campId == 2)
                    {
                        CampBackground2 = childobj.gameObject.GetComponentByLocalPath<UISprite>("Background");
                        break;
                    }
                }
            }
            else if (childobj.name == "3")
            {
                Card3 = childobj.GetComponent<UISprite>();

                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].campId == 3)
                    {
                        CampBackground3 = childobj.gameObject.GetComponentByLocalPath<UISprite>("Background");
                        break;
                    }
                }
            }
            else if (childobj.name == "4")
            {
                Card4 = childobj.GetComponent<UISprite>();

                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].campId == 4)
                    {
                        CampBackground4 = childobj.gameObject.GetComponentByLocalPath<UISprite>("Background");
                        break;
                    }
                }
            }
            else if (childobj.name == "Left")
            {
                mLeft = childobj;
            }
        }

        // mLeft must have been found above; its children Size1 to Size4 are the four slot sprites
        // that ChooseCampRiften pairs with the cards.
        parent = mLeft.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject childobj = parent.GetChild(i).gameObject;
            if (childobj.name == "Size1")
            {
                Card1Model = childobj.GetComponent<UISprite>();
            }
            else if (childobj.name == "Size2")
            {
                Card2Model = childobj.GetComponent<UISprite>();
            }
            else if (childobj.name == "Size3")
            {
                Card3Model = childobj.GetComponent<UISprite>();
            }
            else if (childobj.name == "Size4")
            {
                Card4Model = childobj.GetComponent<UISprite>();
            }
        }


        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].campId == 1)
            {
                campCount1 = (int)list[i].score;
            }
            else if (list[i].campId == 2)
            {
                campCount2 = (int)list[i].score;
            }
            else if (list[i].campId == 3)
            {
                campCount3 = (int)list[i].score;
            }
            else if (list[i].campId == 4)
            {
                campCount4 = (int)list[i].score;
            }
        }

        int countkome1 = 0;
        int countkome2 = 0;
        int countkome3 = 0;
        int countkome4 = 0;

        // The suggestion reads the first four list entries by position, so list must hold at least
        // four entries.
        countkome1 = (int)list[0].score;
        countkome2 = (int)list[1].score;
        countkome3 = (int)list[2].score;
        countkome4 = (int)list[3].score;
        // Picks the entry with the smallest score, and ties go to the earlier position. Example:
        // scores 5, 3, 3, 9 fail the first test (5 > 3) and pass the second, so mCamp becomes
        // list[1].campId.
        if (countkome1 <= countkome2 && countkome1 <= countkome3 && countkome1 <= countkome4)
        {
            mCamp = list[0].campId;
        }
        else if (countkome2 <= countkome1 && countkome2 <= countkome3 && countkome2 <= countkome4)
        {
            mCamp = list[1].campId;
        }
        else if (countkome3 <= countkome1 && countkome3 <= countkome2 && countkome3 <= countkome4)
        {
            mCamp = list[2].campId;
        }
        else if (countkome4 <= countkome1 && countkome4 <= countkome2 && countkome4 <= countkome3)
        {
            mCamp = list[3].campId;
        }

        // If the suggestion is the player's present faction, a random id is drawn repeatedly until
        // it differs; a campID of 0 skips this step.
        if (mCamp == info.campID && mCamp != 0)
        {
            for (int i = 0; i >= 0; i++)
            {
                mCamp = NGUITools.RandomRange(1, 4);
                if (mCamp != info.campID)
                {
                    break;
                }
            }
        }

        mChooseCampSign = mCamp;
        // The Case frame is moved onto the suggested card's position.
        UISprite test = this.gameObject.GetComponentByLocalPath<UISprite>(mCamp.ToString());

		if (test != null)
        {
            mCase = this.gameObject.GetComponentByLocalPath<Transform>("Case").gameObject;

            mCase.transform.localPosition = test.transform.localPosition;
        }

        CampBackground1.gameObject.SetActive(false);
        CampBackground2.gameObject.SetActive(false);
        CampBackground3.gameObject.SetActive(false);
        CampBackground4.gameObject.SetActive(false);



        // The suggested card's background is shown only outside switch mode.
        if (mChooseCampSign == 1 && proxy.mBianType == false)
        {
            CampBackground1.gameObject.SetActive(true);
        }
        else if (mChooseCampSign == 2 && proxy.mBianType == false)
        {
            CampBackground2.gameObject.SetActive(true);
        }
        else if (mChooseCampSign == 3 && proxy.mBianType == false)
        {
            CampBackground3.gameObject.SetActive(true);
        }
        else if (mChooseCampSign == 4 && proxy.mBianType == false)
        {
            CampBackground4.gameObject.SetActive(true);
        }


        oldcamp = mCamp;
        // Lays out the cards for the suggested faction, then applies the selected-card styling.
        ChooseCampRiften(0.001f);
        ShowChooseGift();



    }


    /// <summary>
    /// Styles the cards by mCamp: every card is reset to scale 0.95 and alpha 0.7, then the
    /// selected one is raised to 1.1 and full alpha, so calling this again after mCamp changes
    /// moves the highlight.
    /// </summary>
    void ShowChooseGift()
    {
        for (int i = 1; i < 5; i++)
        {
            UISprite cpt = this.gameObject.GetComponentByLocalPath<UISprite>(i.ToString());

            if (cpt != null)
            {
                cpt.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                // Only alpha changes, so the black colour given to the current faction in switch
                // mode keeps its RGB.
                cpt.color = new Color(cpt.color.r, cpt.color.g, cpt.color.b, 0.7f);
            }
        }

        UISprite cpt2 = this.gameObject.GetComponentByLocalPath<UISprite>(mCamp.ToString());

        if (cpt2 != null)
        {
            cpt2.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            cpt2.color = new Color(cpt2.color.r, cpt2.color.g, cpt2.color.b, 1);
        }


        // The Case text shows the selected faction's score from list; if mCamp has no entry, the
        // label keeps its previous text.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].campId == mCamp)
            {

                this.gameObject.GetComponentByLocalPath<UILabel>("Case/Show/Text").text = string.Format(Game.GetLanguageByKey("CampChooseUI00000018"), list[i].score.ToString());
                break;
            }
        }


    }



    /// <summary>
    /// 设置阵营位置
    /// </summary>
    void ChooseCampRiften() { }
    /// <summary>
    /// 设置阵营位置
    /// </summary>
    void ChooseCampRiften(float Times)
    {
        // Rotates the pairing so the selected card goes to slot Card1Model and the rest follow in
        // id order, wrapping around. Example: mCamp = 3 pairs Card3, Card4, Card1, Card2 with
        // slots 1 to 4. Ids outside 1 to 4 do nothing.
        if (mCamp == 1)
        {
            ChooseCamp(Card1, Card1Model, Times);
            ChooseCamp(Card2, Card2Model, Times);
            ChooseCamp(Card3, Card3Model, Times);
            ChooseCamp(Card4, Card4Model, Times);
        }
        else if (mCamp == 2)
        {
            ChooseCamp(Card2, Card1Model, Times);
            ChooseCamp(Card3, Card2Model, Times);
            ChooseCamp(Card4, Card3Model, Times);
            ChooseCamp(Card1, Card4Model, Times);
        }
        else if (mCamp == 3)
        {
            ChooseCamp(Card3, Card1Model, Times);
            ChooseCamp(Card4, Card2Model, Times);
            ChooseCamp(Card1, Card3Model, Times);
            ChooseCamp(Card2, Card4Model, Times);
        }
        else if (mCamp == 4)
        {
            ChooseCamp(Card4, Card1Model, Times);
            ChooseCamp(Card1, Card2Model, Times);
            ChooseCamp(Card2, Card3Model, Times);
            ChooseCamp(Card3, Card4Model, Times);
        }
    }

    /// <summary>
    /// 设置阵营位置
    /// </summary>
    void ChooseCamp(UISprite oldpos, UISprite newpos) { }
    /// <summary>
    /// 设置阵营位置
    /// </summary>
    void ChooseCamp(UISprite oldpos, UISprite newpos, float Times) { }

    /// <summary>
    /// Leaves switch mode, asks the server for fresh faction data, then swaps this window for the
    /// main faction window; clearing mBianType means the next opening of this window starts in join
    /// mode.
    /// </summary>
    public void GotoCampMain()
    {
        proxy.mBianType = false;
        proxy.SendGetCampDatas();
        Game.GetUIManager().CloseWnd(PlayerCampWnd.NAME, false);
        Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, false);
    }

    /// <summary>
    /// 发送入阵通知
    /// </summary>
    void SendCampJoin()
    {
        // Sends the selected faction with 0 as the second argument; used as the confirmation
        // callback in join mode when the choice is not the suggested faction.
        proxy.SendCampJoin(mCamp, 0);
    }




    private void DealClickUIButton(GameObject clickBtn)
    {
        // Closing also clears mBianType, so the next opening is in join mode.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerCampWnd.NAME, false);
            proxy.mBianType = false;
        }
        else if (clickBtn.name.Equals("FBI"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Opens the explanation popup through the proxy, using localized title and body keys.
            proxy.OpenSceneExplanation(Game.GetLanguageByKey("CampChooseUI00000015"), Game.GetLanguageByKey("CampChooseUI00000013"));

        }
        else if (clickBtn.name.Equals("FBIb"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            FBI.SetActive(false);
        }
        else if (clickBtn.name.Equals("CloseBtn1"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            GotoCampMain();
        }
        else if (clickBtn.name.Equals("Choose1"))
        {
            // Choose1 sits under a card whose name is its faction id; int.TryParse sets cpy to 0
            // when that name is not a number, overriding the initial 1. The Case frame then
            // follows the clicked card.
            Game.GetAudioManager().PlayUIAudio(700039);
            int cpy = 1;
            int.TryParse(clickBtn.transform.parent.gameObject.name, out cpy);
            mCamp = cpy;
            ChooseCampRiften();
            mCase.transform.localPosition = clickBtn.transform.parent.localPosition;
            ShowChooseGift();
        }
        else if (clickBtn.name.Equals("Choose11"))
        {
            // Btn3 at exactly (1000, 0, 0) marks switch mode, as set in Start.
            if (this.gameObject.GetComponentByLocalPath<Transform>("Btn3").localPosition == new Vector3(1000, 0, 0))
            {
                // Picking the present faction only plays a sound and shows a localized message.
                if (mCamp == info.campID)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("CampChooseUI00000017"));
                    return;
                }
                Game.GetAudioManager().PlayUIAudio(1001);
                uint maxnpc = 0;
                // maxnpc is the total of all scores across list.
                list.ForEach(a => maxnpc += a.score);
                for (int i = 0; i < list.Count; i++)
                {
                    // A faction counts as overfull when it has more than 10 members and more than
                    // a share of the total equal to camp table entry 235 divided by 100000.
                    // Example: with that entry at 30000 and 200 members overall, a faction of 61
                    // (> 60) is refused and one of 60 is allowed.
                    if (list[i].campId == mCamp && list[i].score > 10 && (float)list[i].score > (float)maxnpc * (float.Parse(DBStore.instance.getCampBase(235).Value) / 100000f))
                    {
                        Debug.LogWarning("当前人数：" + list[i].score + "总人数：" + maxnpc + "系数：" + float.Parse(DBStore.instance.getCampBase(235).Value) / 100000f);
                        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("CampTaskDes00056"));
                        return;
                    }
                }
                // Only after both checks pass does the confirmation open; confirming calls
                // sendjoin with mCamp.
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampChooseUI00000016"), sendjoin);

            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                // In join mode, picking the suggested faction confirms through sendjoin1, which
                // sends mChooseCampSign with 1; any other choice confirms through SendCampJoin
                // with 0. Both use the per-faction message for ids 1 to 4, and other ids open no
                // dialog.
                if (proxy.mBianType == false && mCamp == mChooseCampSign)
                {
                    if (mCamp == 1)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000039"), sendjoin1);
                    }
                    if (mCamp == 2)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000040"), sendjoin1);
                    }
                    if (mCamp == 3)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000041"), sendjoin1);
                    }
                    if (mCamp == 4)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000042"), sendjoin1);
                    }  
                }
                else
                {
                    if (mCamp == 1)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000039"), SendCampJoin);
                    }
                    if (mCamp == 2)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000040"), SendCampJoin);
                    }
                    if (mCamp == 3)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000041"), SendCampJoin);
                    }
                    if (mCamp == 4)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000042"), SendCampJoin);
                    }
                     
                }
            }
        }
        else if (clickBtn.name.Equals("Btn1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Btn1 sends mCamp with 0 at once, with no confirmation dialog.
            proxy.SendCampJoin(mCamp, 0);
        }
        else if (clickBtn.name.Equals("BtnShowTips1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Each tip button toggles its own panel and hides the other four when opening it, so
            // at most one panel is visible.
            if (BtnShowTips1.gameObject.activeSelf)
            {
                BtnShowTips1.SetActive(false);
            }
            else
            {
                BtnShowTips2.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips4.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips1.SetActive(true);
            }
        }
        else if (clickBtn.name.Equals("BtnShowTips2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (BtnShowTips2.gameObject.activeSelf)
            {
                BtnShowTips2.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips4.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips2.SetActive(true);
            }
        }
        else if (clickBtn.name.Equals("BtnShowTips3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (BtnShowTips3.gameObject.activeSelf)
            {
                BtnShowTips3.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips2.SetActive(false);
                BtnShowTips4.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips3.SetActive(true);
            }
        }
        else if (clickBtn.name.Equals("BtnShowTips4"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (BtnShowTips4.gameObject.activeSelf)
            {
                BtnShowTips4.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips2.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips4.SetActive(true);
            }
        }
        else if (clickBtn.name.Equals("BtnShowTips5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The same toggle rule applies to the fifth panel.
            if (BtnShowTips5.gameObject.activeSelf)
            {
                BtnShowTips5.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips2.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips4.SetActive(false);

                BtnShowTips5.SetActive(true);
            }
        }
        else if (clickBtn.name.Equals("Btn2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Btn2 sends the suggested faction through sendjoin1 with no confirmation.
            sendjoin1();

        }
        else if (clickBtn.name.Equals("Btn3"))
        {
            // Btn3 repeats the switch-mode checks of Choose11 except the overfull test: the
            // present faction is refused, otherwise a confirmation calls sendjoin.
            if (mCamp == info.campID)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("CampChooseUI00000017"));
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampChooseUI00000016"), sendjoin);
        }


    }
    /// <summary>
    /// Confirmation callback that sends the selected faction with 0.
    /// </summary>
    void sendjoin()
    {
        proxy.SendCampJoin(mCamp, 0);
    }

    /// <summary>
    /// Sends the suggested faction rather than mCamp, with 1 as the second argument.
    /// </summary>
    void sendjoin1()
    {
        proxy.SendCampJoin(mChooseCampSign, 1);
       
    }

}
