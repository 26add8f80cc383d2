/*
 * Plays the battle victory sequence and can skip it to its final frame. StartAnim stores the
 * result window and star count, then Init hides the ribbon, title and light and saves the weapons'
 * start positions. Each piece then runs on its own delay: iTween moves the weapons, scales the
 * shield and fades the ribbon and title, while coroutines show the light, particles and stars.
 * When the stars finish, or right away with zero stars, ShowStarAinmEnd calls the result window's
 * AnimEnd once. AllGoToEnd sets mAllGoToEnd, which every step and coroutine checks; it also
 * removes running tweens and snaps everything to its end state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVEWinAnimationComponent : MonoBehaviour
{
    public GameObject leftWeapon;
    public GameObject rightWeapon;
    public UISprite shild1;
    public UISprite winword;
    public UISprite ribbon;
    public UISprite lightSprite;

    public GameObject redParticle;
    public GameObject greenParticle;
    public GameObject blueParticle;

    /// <summary>
    /// Distance in local units along both axes; the left weapon moves +x and -y, the right one -x
    /// and -y, so with 250 each ends 250 units sideways and 250 units down.
    /// </summary>
    public float weaponMove = 250.0f;
    public float weaponMoveTime = 2.0f;
    public iTween.EaseType weaponEaseType = iTween.EaseType.linear;

    public float shild1DelayTime = 1.0f;
    public float shild1ScaleTime = 2.0f;
    /// <summary>
    /// Starting scale of the shield; it shrinks from this size to one.
    /// </summary>
    public float shild1SrcScale = 2.0f;
    public iTween.EaseType shild1EaseType = iTween.EaseType.linear;

    public float shild2DelayTime = 1.5f;
    public float shild2ScaleTime = 2.0f;
    public float shild2DestScale = 5.0f;
    public float shild2Alpha = 0.1f;
    public iTween.EaseType shild2EaseType = iTween.EaseType.linear;

    public float ribbonDelayTime = 1.0f;
    public float ribbonFadeInTime = 2.0f;
    public iTween.EaseType ribbonEaseType = iTween.EaseType.linear;

    public float winWordDelayTime = 2.0f;
    public float winWordFadeInTime = 2.0f;
    public iTween.EaseType winWordEaseType = iTween.EaseType.linear;

    public float lightSpriteDelayTime = 2.0f;

    public FlyStarAnimComponent flyStarCmp;
    public float particleDelayTime = 2.0f;
    PVEUIResultWndComponent mPveUIResultWndCmp;
    /// <summary>
    /// Set by StartAnim; zero means no stars fly and the end is reported straight after the title
    /// wait.
    /// </summary>
    public byte showStarCount;

    // Use this for initialization
    public void Start()
    {
      
    }

    /// <summary>
    /// Saved by Init so AllGoToEnd can compute the final weapon positions from the start, even if a
    /// tween has already moved them partway.
    /// </summary>
    private Vector3 mLeftWeaponLocalPos;
    private Vector3 mRightWeaponLocalPos;

    /// <summary>
    /// Once set, it is never cleared in this class, so StartAnim and every later step become
    /// no-ops.
    /// </summary>
    private bool mAllGoToEnd = false;
    /// <summary>
    /// Makes sure AnimEnd reaches the result window at most once, even if both the star callback
    /// and a skip arrive.
    /// </summary>
    private bool mCallAnimEnd = false;

    /// <summary>
    /// Returns false on the first call, after snapping to the end, and true on every later call.
    /// Destroying each iTween component first stops it from writing values over the final ones set
    /// here.
    /// </summary>
    public bool AllGoToEnd()
    {
        if (!mAllGoToEnd)
        {
            mAllGoToEnd = true;

            if (leftWeapon.GetComponent<iTween>() != null)
            {
                iTween iTw = leftWeapon.GetComponent<iTween>();
                GameObject.Destroy(iTw);
            }
            // Matches the destination ShowWeaponAnim computes, e.g. a start of (0,0) with 250
            // gives (250,-250).
            leftWeapon.transform.localPosition = mLeftWeaponLocalPos + new Vector3(weaponMove, -weaponMove, 0);

            if (rightWeapon.GetComponent<iTween>() != null)
            {
                iTween iTw = rightWeapon.GetComponent<iTween>();
                GameObject.Destroy(iTw);
            }
            rightWeapon.transform.localPosition = mRightWeaponLocalPos + new Vector3(-weaponMove, -weaponMove, 0);

            // The shield's end state is scale one and full alpha, which is what its tween and
            // Shild1Start would have produced.
            if (shild1.gameObject.GetComponent<iTween>() != null)
            {
                iTween iTw = shild1.gameObject.GetComponent<iTween>();
                GameObject.Destroy(iTw);
            }
            Color clr = shild1.color;
            shild1.color = new Color(clr.r, clr.g, clr.b, 1.0f);
            shild1.transform.localScale = Vector3.one;

            if (winword.gameObject.GetComponent<iTween>() != null)
            {
                iTween iTw = winword.gameObject.GetComponent<iTween>();
                GameObject.Destroy(iTw);
            }
            clr = winword.color;
            winword.color = new Color(clr.r, clr.g, clr.b, 1.0f);

            if (ribbon.gameObject.GetComponent<iTween>() != null)
            {
                iTween iTw = ribbon.gameObject.GetComponent<iTween>();
                GameObject.Destroy(iTw);
            }
            clr = ribbon.color;
            ribbon.color = new Color(clr.r, clr.g, clr.b, 1.0f);

            // The light has no tween; its pending coroutine sees the flag and leaves it alone.
            lightSprite.color = new Color(lightSprite.color.r, lightSprite.color.g, lightSprite.color.b, 1.0f);

            if (showStarCount > 0 && flyStarCmp != null)
            {
                flyStarCmp.AllGoToEnd(showStarCount);
            }

            // Reports the end even if stars were still flying; mCallAnimEnd prevents a second
            // report from the star callback.
            ShowStarAinmEnd();

            return false;
        }

        return true;
    }

    /// <summary>
    /// Resetting timeScale matters because WaitForSeconds counts scaled time, and a paused or
    /// sped-up scale would stretch or shrink every delay below.
    /// </summary>
    void Init()
    {
        Time.timeScale = 1.0f;
        ribbon.color = new Color(ribbon.color.r, ribbon.color.g, ribbon.color.b, 0.0f);
        winword.color = new Color(winword.color.r, winword.color.g, winword.color.b, 0.0f);
        lightSprite.color = new Color(lightSprite.color.r, lightSprite.color.g, lightSprite.color.b, 0.0f);

        // Must run before the weapon tweens start, since they move these transforms.
        mLeftWeaponLocalPos = leftWeapon.transform.localPosition;
        mRightWeaponLocalPos = rightWeapon.transform.localPosition;
    }

    public void StartAnim(PVEUIResultWndComponent pveUIResultWndCmp, byte star)
    {
        if (!mAllGoToEnd)
        {
            mPveUIResultWndCmp = pveUIResultWndCmp;
            showStarCount = star;

            Init();

            ShowWeaponAnim(true);
            ShowWeaponAnim(false);

            ShowShildAnim();

            ShowRibbonAnim();
            ShowWinWordAnim();
            ShowLightAnim();

            // Particles only appear if no skip happened during the wait.
            StartCoroutine("ShowParticle");
        }
    }

    IEnumerator ShowParticle()
    {
        yield return new WaitForSeconds(particleDelayTime);

        if (!mAllGoToEnd)
        {
            redParticle.SetActive(true);
            greenParticle.SetActive(true);
            blueParticle.SetActive(true);
        }
    }

    /// <summary>
    /// A delay of zero or less starts no coroutine, so the light stays hidden until AllGoToEnd.
    /// </summary>
    void ShowLightAnim()
    {
        if (!mAllGoToEnd)
        {
            if (lightSpriteDelayTime > 0.0f)
            {
                StartCoroutine("LightSpriteStart");
            }
        }
    }

    public IEnumerator LightSpriteStart()
    {
        yield return new WaitForSeconds(lightSpriteDelayTime);

        if (!mAllGoToEnd){
            lightSprite.color = new Color(lightSprite.color.r, lightSprite.color.g, lightSprite.color.b, 1.0f);
        }
    }

    private void ShowWeaponAnim(bool isLeft)
    {
        if (!mAllGoToEnd)
        {
            Hashtable hs = new Hashtable();

            if (isLeft)
            {
                Vector3 pt = leftWeapon.transform.localPosition;
                // The target is computed from the current position, so this relies on Init having
                // just saved the same start.
                Vector3 dest = new Vector3(pt.x, pt.y, pt.z) + new Vector3(weaponMove, -weaponMove, 0);
                hs.Add("position", dest);
            }
            else
            {
                Vector3 pt = rightWeapon.transform.localPosition;
                Vector3 dest = new Vector3(pt.x, pt.y, pt.z) + new Vector3(-weaponMove, -weaponMove, 0);
                hs.Add("position", dest);
            }

            hs.Add("time", weaponMoveTime);
            hs.Add("easetype", weaponEaseType);
            // Keeps the move in parent space, matching the localPosition values used here and in
            // AllGoToEnd.
            hs.Add("islocal", true);
            hs.Add("loopType", "none");

            if (isLeft)
            {
                iTween.MoveTo(leftWeapon.gameObject, hs);
            }
            else
            {
                iTween.MoveTo(rightWeapon.gameObject, hs);
            }
        }
    }

    private void ShowShildAnim()
    {
        if (!mAllGoToEnd)
        {
            Hashtable hs = new Hashtable();

            // The shield starts large and transparent. The onstart callback makes it opaque only
            // when the delayed scale begins, so with the defaults it appears after 1 s and shrinks
            // from 2 to 1 over 2 s.
            shild1.transform.localScale = new Vector3(shild1SrcScale, shild1SrcScale, 1.0f);
            Color clr = shild1.color;
            shild1.color = new Color(clr.r, clr.g, clr.b, 0.0f);

            hs.Add("onstart", "Shild1Start");
            hs.Add("onstarttarget", gameObject);
            hs.Add("onstartparams", gameObject);
            hs.Add("scale", Vector3.one);
            hs.Add("delay", shild1DelayTime);
            hs.Add("time", shild1ScaleTime);
            hs.Add("easetype", shild1EaseType);
            hs.Add("loopType", "none");
            iTween.ScaleTo(shild1.gameObject, hs);
        }
    }

    private void ShowRibbonAnim()
    {
        if (!mAllGoToEnd)
        {
            Hashtable hs = new Hashtable();

            // Fades from the zero alpha Init set up to fully opaque.
            hs.Add("alpha", 1.0f);
            hs.Add("delay", ribbonDelayTime);
            hs.Add("time", ribbonFadeInTime);
            hs.Add("easetype", ribbonEaseType);
            hs.Add("loopType", "none");
            iTween.ColorTo(ribbon.gameObject, hs);
        }
    }

    private void ShowWinWordAnim()
    {
        if (!mAllGoToEnd)
        {
            Hashtable hs = new Hashtable();

            hs.Add("alpha", 1.0f);
            hs.Add("delay", winWordDelayTime);
            hs.Add("time", winWordFadeInTime);
            hs.Add("easetype", winWordEaseType);
            hs.Add("loopType", "none");
            hs.Add("oncomplete", "WinWordEnd");
            hs.Add("oncompletetarget", gameObject);
            hs.Add("oncompleteparams", gameObject);
            iTween.ColorTo(winword.gameObject, hs);

            // Runs alongside the title fade rather than after its oncomplete.
            StartCoroutine(ShowStarAinm());
        }
    }

    public IEnumerator ShowStarAinm()
    {
        // With the defaults this waits 2 + 2 - 1 = 3 s, so stars begin one second before the title
        // finishes fading in.
        yield return new WaitForSeconds(winWordDelayTime + winWordFadeInTime - 1.0f);

        if (!mAllGoToEnd)
        {
            if (showStarCount > 0)
            {
                if (flyStarCmp != null)
                {
                    flyStarCmp.Show(showStarCount, ShowStarAinmEnd);
                }
            }
            else
            {
                ShowStarAinmEnd();
            }
        }
    }

    /// <summary>
    /// Does nothing before StartAnim, since the window reference is still null; a skip before
    /// StartAnim therefore never calls AnimEnd.
    /// </summary>
    public void ShowStarAinmEnd()
    {
        if (mPveUIResultWndCmp != null && !mCallAnimEnd)
        {
            mCallAnimEnd = true;
            mPveUIResultWndCmp.AnimEnd();
        }
    }

    public void WinWordEnd()
    {
    }

    /// <summary>
    /// Called by iTween through onstart, with this GameObject passed as the parameter.
    /// </summary>
    public void Shild1Start(GameObject go)
    {
        if (!mAllGoToEnd)
        {
            Color clr = shild1.color;
            shild1.color = new Color(clr.r, clr.g, clr.b, 1.0f);
        }
    }
}
