/*
 * Shows one recruitment result card. ShowHeroInfo fills the name label, reuses or creates the icon
 * under heroIcon, sets stars or rotating light, and turns on the up-star effect either at once or
 * after a short coroutine delay. Change and continiuShow chain a two-step animation: the icon
 * tweens out to minus the given position, and when that tween finishes, continiuShow swaps in the
 * item 400338 icon and tweens it back. tid, icontype, count, ischange and pos carry state between
 * these calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
public class HeroInfo : MonoBehaviour
{
    public GameObject heroIcon;
    public UILabel name;
    public UILabel tips;
    public GameObject SG_Eft_UI_UpStar;
    /// <summary>
    /// Gate for the tween in Change; ShowHeroInfo resets it to false on every call.
    /// </summary>
    private bool ischange = false;
    private int tid;
    private IconType icontype;
    private int count;
    /// <summary>
    /// Offset saved by Change and read again by continiuShow, which tweens from its negation back
    /// to zero.
    /// </summary>
    private Vector3 pos;
    public void ShowHeroInfo(NGTRecruitHero info, bool isTen, ShowTenHeroWndComponent tenComp = null)
    {
        ischange = false;
        SG_Eft_UI_UpStar.SetActive(false);
        this.count = (int)info.count;
        // Type 0 is looked up in the hero table and any other type in the item table. Items get
        // the count appended, e.g. the name plus "X5" for a count of 5; "[b]" is NGUI bold markup.
        if (info.type == 0)
        {
            Hero heroData = DBStore.instance.getHero((int)info.tid);
            if (heroData != null)
            {
                // tid and icontype only change when the lookup succeeds; otherwise the icon below
                // is fetched with the previous call's values.
                this.tid = (int)info.tid;
                this.icontype = IconType.HeroIcon;
                name.text = "[b]" + Game.GetLanguageByKey(heroData.NameID);
                this.name.color = CommonDefine.HeroEquipColor(heroData.ItemColor).itemColor;
            }
        }
        else
        {
            Item item = DBStore.instance.getItem((int)info.tid);
            if (item != null)
            {
                this.tid = (int)info.tid;
                this.icontype = IconType.HeroDebrisIcon;
                name.text = "[b]" + Game.GetLanguageByKey(item.ItemName) + "X" + info.count.ToString();
                this.name.color = CommonDefine.HeroEquipColor(item.ItemColor).itemColor;
            }
        }
        this.heroIcon.transform.localPosition = new Vector3(0f, 52f, 0f);
        this.heroIcon.transform.localScale = new Vector3(0.95f, 0.95f, 1f);
        this.heroIcon.SetActive(true);
        GameObject icon = null;
        // The first call creates an icon and parents it under heroIcon; later calls hand the
        // existing first child to GetIconByKey and do no reparenting.
        if (this.heroIcon.transform.childCount == 0)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, tid, icontype, 6, IconSize.Fine);
            if (icon != null)
            {
                icon.transform.parent = this.heroIcon.transform;
                icon.transform.localPosition = Vector3.zero;
                icon.transform.localScale = Vector3.one;
            }
        }
        else
        {
            icon = Game.GetResourceManager().GetIconByKey(this.heroIcon.transform.GetChild(0).gameObject, tid, icontype, 6, IconSize.Fine);
        }
        // Heroes get their table StartStar on the icon and always trigger the up-star effect:
        // through the delayed coroutine for a single result, or directly when isTen is set.
        if (info.type == 0)
        {
            Hero heroData = DBStore.instance.getHero((int)info.tid);
            icon.GetComponent<UIIconManager>().SetStar(heroData.StartStar, false);
            if (!isTen)
            {
                StartCoroutine(refreashEffects());
            }
            else
            {
                this.SG_Eft_UI_UpStar.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
                SG_Eft_UI_UpStar.SetActive(true);
            }

        }
        // The effect is also triggered for tid 400338 and for items whose status is 1.
        if (info.tid==400338 || (info.type == 1 && info.status == 1))
        {
            if (!isTen)
            {
                StartCoroutine(refreashEffects());
            }
            else {
                this.SG_Eft_UI_UpStar.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
                SG_Eft_UI_UpStar.SetActive(true);
            }

        }
        if (info.status == 0)
        {
            icon.GetComponent<UIIconManager>().SetRotateLight(PlayerBagProxy.BagItemType.ITEM_NORMAL, 0);
        }
        // For single results, the parent HeroRecruitWndComponent, if any, has sendNews cleared;
        // Change does the same regardless of isTen.
        if (!isTen && gameObject.GetComponentInParent<HeroRecruitWndComponent>() != null)
        {
            gameObject.GetComponentInParent<HeroRecruitWndComponent>().sendNews = false;
        }
    }
    IEnumerator refreashEffects()
    {
        // WaitForSeconds uses scaled time, so this delay lasts at least one frame and stretches if
        // Time.timeScale is lowered.
        yield return new WaitForSeconds(0.01f);
        this.SG_Eft_UI_UpStar.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
        SG_Eft_UI_UpStar.SetActive(true);
    }
    public void Change(Vector3 infoPos)
    {
        this.pos = infoPos;
        // Only runs when ischange is set and the card's tid is not 400338.
        if (this.ischange && this.tid != 400338)
        {
            GameObject icon = null;
            if (this.heroIcon.transform.childCount != 0)
            {
                icon = this.heroIcon.transform.GetChild(0).gameObject;
                foreach (Transform obj in icon.GetComponentsInChildren<Transform>(false))
                {
                    if (obj.GetComponent<UISprite>() != null)
                    {
                        UISprite Sprite = obj.GetComponent<UISprite>();
                        // Each active sprite is raised 10 depth steps so the moving icon draws
                        // above sprites at its old depth; the raise accumulates if Change runs
                        // again on the same icon.
                        Sprite.depth = Sprite.depth + 10;
                    }
                }
                // Tweens the icon from the holder to minus pos over 0.5 s with a finish callback,
                // so continiuShow runs when it lands.
                this.TweenPosition(icon.gameObject, Vector3.zero, -this.pos, 0.5f, true);
            }
        }
        if (gameObject.GetComponentInParent<HeroRecruitWndComponent>() != null)
        {
            gameObject.GetComponentInParent<HeroRecruitWndComponent>().sendNews = false;
        }
    }
    /// <summary>
    /// Called by name from the tween's onFinished delegate, so renaming it breaks the chain without
    /// a compile error. It reuses or creates the holder's icon as item 400338 and tweens it from
    /// minus pos back to the holder.
    /// </summary>
    private void continiuShow()
    {
        GameObject icon = null;
        if (this.heroIcon.transform.childCount == 0)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, 400338, IconType.ItemIcon, 6, IconSize.Fine);
            if (icon != null)
            {
                icon.transform.parent = this.heroIcon.transform;
                icon.transform.localPosition = Vector3.zero;
                icon.transform.localScale = Vector3.one;
            }
        }
        else
        {
            icon = Game.GetResourceManager().GetIconByKey(this.heroIcon.transform.GetChild(0).gameObject, 400338, IconType.ItemIcon, 6, IconSize.Fine);
        }
        Item mItem = DBStore.instance.getItem(400338);
        // Unlike ShowHeroInfo, this label puts the stored count right after the name with no "X".
        name.text = "[b]" + Game.GetLanguageByKey(mItem.ItemName) + count.ToString();
        this.TweenPosition(icon.gameObject, -this.pos, Vector3.zero, 0.5f);
    }
    /// <summary>
    /// Replaces any TweenPosition on obj with a new one; the two branches differ only in destroying
    /// the old component first. Keys (0,0) with slope 0 and (1,1) with slope 2 make the motion
    /// start slowly and finish fast, and ignoreTimeScale false ties it to Time.timeScale. With
    /// isCallback set, the tween calls continiuShow on this card when it finishes.
    /// </summary>
    private void TweenPosition(GameObject obj, Vector3 from, Vector3 to, float time, bool isCallback = false)
    {
        if (obj.GetComponent<TweenPosition>() == null)
        {
            TweenPosition curTween = obj.AddComponent<TweenPosition>();
            Keyframe[] arr = new Keyframe[2];
            arr[0] = new Keyframe(0f, 0f);
            arr[0].inTangent = 0f;
            arr[0].outTangent = 0f;

            arr[1] = new Keyframe(1f, 1f);
            arr[1].inTangent = 2f;
            arr[1].outTangent = 2f;
            curTween.animationCurve = new AnimationCurve(arr);

            curTween.from = from;
            curTween.to = to;
            curTween.duration = time;
            curTween.ignoreTimeScale = false;
            if (isCallback)
            {
                EventDelegate finish = new EventDelegate();
                finish.target = this;
                finish.methodName = "continiuShow";
                curTween.onFinished.Add(finish);
            }
        }
        else
        {
            Destroy(obj.GetComponent<TweenPosition>());
            TweenPosition curTween = obj.AddComponent<TweenPosition>();

            Keyframe[] arr = new Keyframe[2];
            arr[0] = new Keyframe(0f, 0f);
            arr[0].inTangent = 0f;
            arr[0].outTangent = 0f;

            arr[1] = new Keyframe(1f, 1f);
            arr[1].inTangent = 2f;
            arr[1].outTangent = 2f;
            curTween.animationCurve = new AnimationCurve(arr);

            curTween.from = from;
            curTween.to = to;
            curTween.duration = time;
            curTween.ignoreTimeScale = false;
            if (isCallback)
            {
                EventDelegate finish = new EventDelegate();
                finish.target = this;
                finish.methodName = "continiuShow";
                curTween.onFinished.Add(finish);
            }
        }
    }
    /// <summary>
    /// Same rebuild and curve as TweenPosition, applied to alpha, with no finish callback.
    /// </summary>
    private void TweenAlpha(GameObject obj, float from, float to, float time)
    {
        if (obj.GetComponent<TweenAlpha>() == null)
        {
            TweenAlpha curTween = obj.AddComponent<TweenAlpha>();
            Keyframe[] arr = new Keyframe[2];
            arr[0] = new Keyframe(0f, 0f);
            arr[0].inTangent = 0f;
            arr[0].outTangent = 0f;

            arr[1] = new Keyframe(1f, 1f);
            arr[1].inTangent = 2f;
            arr[1].outTangent = 2f;
            curTween.animationCurve = new AnimationCurve(arr);

            curTween.from = from;
            curTween.to = to;
            curTween.duration = time;
            curTween.ignoreTimeScale = false;

        }
        else
        {
            Destroy(obj.GetComponent<TweenAlpha>());
            TweenAlpha curTween = obj.AddComponent<TweenAlpha>();

            Keyframe[] arr = new Keyframe[2];
            arr[0] = new Keyframe(0f, 0f);
            arr[0].inTangent = 0f;
            arr[0].outTangent = 0f;

            arr[1] = new Keyframe(1f, 1f);
            arr[1].inTangent = 2f;
            arr[1].outTangent = 2f;
            curTween.animationCurve = new AnimationCurve(arr);

            curTween.from = from;
            curTween.to = to;
            curTween.duration = time;
            curTween.ignoreTimeScale = false;

        }
    }
}
