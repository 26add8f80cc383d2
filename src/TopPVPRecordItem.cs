/*
 * Fills one row of the fight record list from a fight log entry: the opponent's level, name and
 * avatar, how long ago the fight was, win or loss, and the rank change. Init stores the entry,
 * builds or reuses the avatar, then formats the age and the result. The see-result button later
 * sends a replay request for the stored log index.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
public class TopPVPRecordItem : MonoBehaviour
{

    public UISprite m_resMask;

    public UILabel m_UpDownLabel;
    public UISprite m_UpDownMask;

    public UISprite m_icon;
    public UILabel m_lv;
    public UILabel m_name;
    public UILabel m_timeTip;
    public GameObject m_seeresult;

    TopPVPRecordWndComponent recordComp;
    private bool selfIsAttacker = false; //true为自己是攻击方
    /// <summary>
    /// Entry shown in this row; ClickSeeResult reads its log index.
    /// </summary>
    TopArenaProxy.FightLogData logdata = new TopArenaProxy.FightLogData();

    private GameObject m_iconObj;

    void Start()
    {
        UIEventListener.Get(m_seeresult).onClick = ClickSeeResult;
    }

    public void Init(TopArenaProxy.FightLogData data, TopPVPRecordWndComponent comp)
    {
        logdata = data;
        recordComp = comp;
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        selfIsAttacker = (data.fightLog.byBeAttack == 1) ? true : false;
        m_lv.text = string.Format("[b]Lv.{0}", data.showInfo.level);
        m_name.text = string.Format("[b]{0}", data.showInfo.roleName);
        bool result;
        //创建头像


        bool isNeedCreate = false;
        GameObject iconObj = null;

        Transform par = m_icon.transform;
        // A child named BtnIcon from an earlier Init is reused; otherwise a new icon is requested
        // with a null object.
        for (int i = 0; i < par.childCount; ++i)
        {
            GameObject obj = par.GetChild(i).gameObject;
            if (obj.name == "BtnIcon")
            {
                iconObj = Game.GetResourceManager().GetIconByKey(
                    obj, (int)data.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
                isNeedCreate = true;
            }
        }
        if (!isNeedCreate)
        {
            iconObj = Game.GetResourceManager().GetIconByKey(
               iconObj, (int)data.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
        }
        iconObj.transform.parent = m_icon.transform;
        iconObj.transform.localPosition = Vector3.zero;
        iconObj.transform.localScale = Vector3.one;
        iconObj.name = "BtnIcon";

        m_iconObj = iconObj;

        if (m_iconObj != null)
        {
            // Hides the frame sprite so only the avatar shows.
            m_icon.enabled = false;
            BoxCollider coll = m_iconObj.GetComponent<BoxCollider>();
            if (coll != null)
            {
                coll.enabled = false;
            }
            m_iconObj.GetComponent<UIIconManager>().SetPlayerIcon((int)data.showInfo.avatarId, data.showInfo.campTitle);
            Transform trans = m_iconObj.transform;
            trans.parent = m_icon.gameObject.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            // This scale replaces the one set just above.
            trans.localScale = Vector3.one * 0.7f;


        }




        this.handleTimeStamp(data.fightLog.dwTime);
        result = (data.fightLog.byWin == 1) ? true : false;
        this.handleAboutResult(result);
    }

    private void handleTimeStamp(ulong timeStamp)
    {
        // Age in whole seconds between the server clock and the fight time. The casts to long make
        // a fight time later than the server clock give a negative age instead of wrapping.
        long byOffTime = (long)Game.GetTimeManager().serverTime - (long)timeStamp;

        string resStr = string.Empty;
        GameObject SeeRecord = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SeeRecord").gameObject;
        // The replay button is shown only while the age is within the ArenaBase value at key 16;
        // int.Parse throws if that value is not an integer.
        if (byOffTime > int.Parse(DBStore.instance.getArenaBase(16).Value))
        {
            SeeRecord.gameObject.SetActive(false);
        }
        else
        {
            SeeRecord.gameObject.SetActive(true);
        }

        // Each step uses integer division and needs strictly more than its boundary: 7500 seconds
        // shows 2 hours, while exactly 3600 shows 60 minutes.
        if (byOffTime > 24 * 60 * 60)
        {
            resStr = string.Format("{0}{1}", byOffTime / 86400, Game.GetLanguageByKey("Arena00000028"));
        }
        else if (byOffTime > 1 * 60 * 60)
        {
            resStr = string.Format("{0}{1}", byOffTime / 3600, Game.GetLanguageByKey("Arena00000027"));
        }
        else if (byOffTime > 1 * 60)
        {
            resStr = string.Format("{0}{1}", byOffTime / 60, Game.GetLanguageByKey("Arena00000026"));
        }
        else
        {
            // Ages up to one minute, and negative ages, show a fixed localized text.
            resStr = string.Format("{0}", Game.GetLanguageByKey("Arena00000036"));
        }
        m_timeTip.text =string.Format("[b]{0}", resStr);
    }

    private void handleAboutResult(bool result)
    {
        int changeValue = Mathf.Abs((int)(logdata.showInfo.arenaZoneRank - logdata.showInfo.arenaZoneRank));
        // A win shows the green up arrow. A loss shows the red down arrow only when selfIsAttacker
        // is false. A loss with selfIsAttacker true hides the arrow and clears the text.
        if (result)
        {
            m_UpDownMask.gameObject.SetActive(true);
            m_UpDownLabel.color = result ? new Color(0.0f, 1.0f, 0.0f, 1.0f) : new Color(1.0f, 0.0f, 0.0f, 1.0f);
            m_UpDownMask.spriteName = result ? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";
            m_UpDownLabel.text = string.Format("[b]{0}", System.Math.Abs((long)logdata.fightLog.dwRank));
        }
        else if (!selfIsAttacker)
        {
            m_UpDownMask.gameObject.SetActive(true);
            m_UpDownLabel.color = result ? new Color(0.0f, 1.0f, 0.0f, 1.0f) : new Color(1.0f, 0.0f, 0.0f, 1.0f);
            m_UpDownMask.spriteName = result ? "Sanguo_UI_Bleitai_up" : "Sanguo_UI_Bleitai_down";
            m_UpDownLabel.text = string.Format("[b]{0}", System.Math.Abs((long)logdata.fightLog.dwRank));
        }
        else
        {
            m_UpDownMask.gameObject.SetActive(false);
            m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
        }
        // A rank change of zero hides the arrow and text whatever the result.
        if (logdata.fightLog.dwRank == 0)
        {
            m_UpDownMask.gameObject.SetActive(false);
            m_UpDownLabel.text = string.Format("[b]{0}", string.Empty);
        }
        m_resMask.spriteName = result ? "Sanguo_UI_Bleitai_win" : "Sanguo_UI_Bleitai_lose";
    }

    public void ClickSeeResult(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Asks the server for the report of this fight by its log index.
        TopArenaProxy.SendReqTopArenaFightReport(logdata.fightLog.dwIndex);
    }
}
