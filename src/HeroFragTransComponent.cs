/*
 * View of HeroFragConvertWnd: shows the hero's fragments and sends the fragment convert request
 * (ReqChangeFragConvert) for the count chosen. HeroFragConvertWnd calls Refresh when it opens and
 * again after the hero list changes.
 */
using UnityEngine;
using System.IO;
using SanGuo.Protocol;

public class HeroFragTransComponent : MonoBehaviour
{
    public UILabel mHeroName;
    public UILabel mFragCount;
    public UILabel mConvertCount;
    public GameObject mAddBtn;
    public GameObject mSubBtn;
    public GameObject mConvertBtn;

    private RecruitHero mHero;
    private int mCount = 0;

    /// <summary>
    /// Shows the hero's fragments; after a refresh (converted true) the chosen count starts over.
    /// </summary>
    public void Refresh(RecruitHero hero, bool converted)
    {
        mHero = hero;
        if (converted || mCount > FragCount())
            mCount = 0;
        if (mAddBtn != null) UIEventListener.Get(mAddBtn).onClick = OnAdd;
        if (mSubBtn != null) UIEventListener.Get(mSubBtn).onClick = OnSub;
        if (mConvertBtn != null) UIEventListener.Get(mConvertBtn).onClick = OnConvert;
        if (mHeroName != null && hero != null && hero.HeroDB != null)
            mHeroName.text = Game.GetLanguageByKey(hero.HeroDB.NameID);
        ShowCount();
    }

    private int FragCount()
    {
        if (mHero == null || mHero.HeroDebris == null)
            return 0;
        return mHero.HeroDebris.count;
    }

    private void ShowCount()
    {
        if (mFragCount != null) mFragCount.text = FragCount().ToString();
        if (mConvertCount != null) mConvertCount.text = mCount.ToString();
    }

    private void OnAdd(GameObject go)
    {
        if (mCount < FragCount()) mCount++;
        ShowCount();
    }

    private void OnSub(GameObject go)
    {
        if (mCount > 0) mCount--;
        ShowCount();
    }

    private void OnConvert(GameObject go)
    {
        if (mHero == null || mHero.HeroDebris == null || mCount <= 0)
            return;
        ReqAckChangeFragConvert msg = new ReqAckChangeFragConvert();
        msg.fragmentID = (uint)mHero.HeroDebris.id;
        msg.count = (uint)mCount;
        MemoryStream ms = CommonFunc.GetMSGStream<ReqAckChangeFragConvert>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqChangeFragConvert);
    }
}
