/*
 * Drives the diamond lottery window and its box-opening reveal. LotteryWnd opens with a bool that
 * selects the login variant. It initialises the LotteryWndComponent from the matching LotteryProxy
 * data and forwards proxy notifications to it: info replies re-run Init, and draw results start
 * the reveal through RefreshData. LotteryEffectWnd plays that reveal: the box grows and shakes,
 * turns into a diamond, and shows the won count after a delay. Closing it, by click or after ten
 * seconds, calls boxCallback so the component moves on to the next draw tier.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class LotteryWnd : BaseWnd
{
    public static string NAME = "LotteryWnd";

    private LotteryWndComponent lotteryWndComp;

    public bool isLogin;

    private List<int> mListNotification = new List<int> { ArtifactProent.GET_LOTTERYINFR, ArtifactProent.REQ_LOTTERYINFR, ArtifactProent.GET_LOGINLOTTERYINFR, ArtifactProent.REQ_LOGINLOTTERYINFR };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // ComponentInit runs before isLogin is copied to the component on the next lines, so
        // ComponentAwake reads whatever isLogin the component held at that moment.
        lotteryWndComp = WndRootGameobject.GetComponent<LotteryWndComponent>();
        lotteryWndComp.ComponentInit();
        if (lotteryWndComp != null)
            UIEventListener.Get(lotteryWndComp.m_close).onClick = onClose;

        // transData must be a boxed bool; true selects the login lottery fields and notifications.
        isLogin = (bool) transData;
        lotteryWndComp.isLogin = isLogin;
        var lotteryProxy = Facade.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
        // If isLogin is true but no login info exists yet, the regular lotteryInfo is shown when
        // present. If neither exists, the component waits for a GET_ notification to call Init.
        if (isLogin && lotteryProxy.loginLotteryInfo != null)
        {
            lotteryWndComp.Init(lotteryProxy.loginLotteryInfo);
        }
        else if (lotteryProxy.lotteryInfo != null)
        {
            lotteryWndComp.Init(lotteryProxy.lotteryInfo);
        }
    }

    private void onClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    public override void HandleNotification(INotification notification)
    {
        var lotteryProxy = Facade.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
        // A fresh info reply re-initialises the view. A remaining time of zero means the lottery
        // has ended, so the window closes itself and announces the end.
        if (notification.ID == ArtifactProent.GET_LOTTERYINFR)
        {
            if (lotteryWndComp != null)
            {
                lotteryWndComp.Init(lotteryProxy.lotteryInfo);
                if (lotteryProxy.lotteryInfo.unRemainTimeSeconds <= 0)
                {
                    Game.GetUIManager().CloseWnd(NAME);
                    SendNotification(ArtifactProent.GET_LOTTERYOVE);
                }
            }
        }
        else if (notification.ID == ArtifactProent.REQ_LOTTERYINFR)
        {
            // A draw result carries the won diamonds; RefreshData starts the reveal with that
            // count.
            if (lotteryWndComp != null)
                lotteryWndComp.RefreshData(lotteryProxy.lotteryGet);
        }

        // Login notifications are tested in a separate chain that mirrors the regular one, using
        // the login fields and GET_LOGINLOTTERYOVE.
        if (notification.ID == ArtifactProent.GET_LOGINLOTTERYINFR)
        {
            if (lotteryWndComp != null)
            {
                lotteryWndComp.Init(lotteryProxy.loginLotteryInfo);
                if (lotteryProxy.loginLotteryInfo.unRemainTimeSeconds <= 0)
                {
                    Game.GetUIManager().CloseWnd(NAME);
                    SendNotification(ArtifactProent.GET_LOGINLOTTERYOVE);
                }
            }
        }
        else if (notification.ID == ArtifactProent.REQ_LOGINLOTTERYINFR)
        {
            if (lotteryWndComp != null)
                lotteryWndComp.RefreshData(lotteryProxy.loginLotteryGet);
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}

/// <summary>
/// The timings chain together: a 0.5 s grow with a fast shake, a swap to the diamond at 0.8 s, four
/// more seconds before the count appears, then at most ten seconds before auto-close.
/// </summary>
public class LotteryEffectWnd : MonoBehaviour
{
    public LotteryWndComponent lotterycomp;
    public UISprite m_boxSpr;
    public UISprite m_diamSpr;
    public GameObject m_getDiam;
    public UILabel m_getDiamLabel;
    public GameObject m_effc;
    public GameObject m_close;
    public UITexture m_texture;
    public Camera m_camera;

    /// <summary>
    /// startCountDown and countDown form the ten-second auto-close, armed only once showDiam has
    /// revealed the count.
    /// </summary>
    private bool startCountDown;
    private float countDown = 0;
    private int diamCount;
    private RenderTexture m_renderTex;

    private void Start()
    {
        UIEventListener.Get(m_close).onClick = OnClickClose;
    }

    private void Update()
    {
        // The flag is cleared before closing so that the close, and with it boxCallback, happens
        // once per reveal.
        if (startCountDown)
        {
            countDown += Time.deltaTime;
            if (countDown >= 10)
            {
                startCountDown = false;
                OnClickClose(m_close);
            }
        }
    }

    public void ShowEffect(int diamcount)
    {
        Game.GetAudioManager().PlayUIAudio(700009);
        var Ui = Game.GetUIManager().GetUIRootSize();
        // Centres the texture on the UI root origin and makes it cover the whole root: a 1280x720
        // root gives x from -640 to 640 and y from -360 to 360.
        m_texture.SetRect(-Ui.x/2, -Ui.y/2, Ui.x, Ui.y);
        if (m_renderTex != null)
        {
            m_camera.targetTexture = null;
            m_texture.mainTexture = null;
            m_renderTex.Release();
            Destroy(m_renderTex);
        }
        var tex = new RenderTexture((int) Ui.x, (int) Ui.y, 24);
        m_renderTex = tex;
        tex.name = "HerorecruitThreeD";
        m_texture.mainTexture = tex;
        m_camera.targetTexture = tex;
        // Moves every descendant of the render camera onto the Player layer; the camera object
        // itself keeps its layer.
        recursionForObj(m_camera.transform);

        // Resets every reveal piece so a repeated call starts from the closed box; clearing
        // startCountDown drops any pending auto-close from an earlier reveal.
        m_close.SetActive(false);
        diamCount = diamcount;
        startCountDown = false;
        lotterycomp.m_diamSpri.gameObject.SetActive(false);
        m_boxSpr.gameObject.SetActive(true);
        m_diamSpr.gameObject.SetActive(false);
        m_getDiam.SetActive(false);
        m_effc.gameObject.SetActive(false);
        tweenScale(m_boxSpr.gameObject, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(1.2f, 1.2f, 1.2f), 0.5f);
        tweenRotation(m_boxSpr.gameObject);
        StartCoroutine("stopPingpong");
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        m_close.SetActive(false);
        gameObject.SetActive(false);
        // Hands control back to the lottery component, which rebuilds its info and advances to the
        // next tier.
        lotterycomp.boxCallback();
    }

    private void tweenScale(GameObject model, Vector3 fromScale, Vector3 toScale, float time)
    {
        // Removes any earlier TweenScale so each call restarts with new values instead of keeping
        // old settings.
        if (model.GetComponent<TweenScale>() != null)
            Destroy(model.GetComponent<TweenScale>());
        var tweenS = model.AddComponent<TweenScale>();

        var keyframes = new Keyframe[2];
        // The curve runs from 0 to 1 with a flat start and a slope of 2 at the end, so the scale
        // change speeds up toward its finish.
        keyframes[0] = new Keyframe(0, 0);
        keyframes[0].inTangent = 0.0f;
        keyframes[0].outTangent = 0.0f;
        keyframes[1] = new Keyframe(1, 1.0f);
        keyframes[1].inTangent = 2.0f;
        keyframes[1].outTangent = 2.0f;
        tweenS.animationCurve = new AnimationCurve(keyframes);
        tweenS.from = fromScale;
        tweenS.to = toScale;
        tweenS.duration = time;
        tweenS.ignoreTimeScale = false;
    }

    private void tweenRotation(GameObject model)
    {
        if (model.GetComponent<TweenRotation>() != null)
            Destroy(model.GetComponent<TweenRotation>());
        var tweenR = model.AddComponent<TweenRotation>();

        var keyframes = new Keyframe[2];
        keyframes[0] = new Keyframe(0, 0);
        keyframes[0].inTangent = 0.0f;
        keyframes[0].outTangent = 0.0f;
        keyframes[1] = new Keyframe(1, 1.0f);
        keyframes[1].inTangent = 2.0f;
        keyframes[1].outTangent = 2.0f;
        tweenR.animationCurve = new AnimationCurve(keyframes);
        tweenR.from = new Vector3(0.0f, 0.0f, 5.0f);
        tweenR.to = new Vector3(0.0f, 0.0f, -5.0f);
        // A 0.05 s ping-pong between +5 and -5 degrees on z gives a rapid shake that lasts until
        // stopPingpong removes it.
        tweenR.duration = 0.05f;
        tweenR.style = UITweener.Style.PingPong;
        tweenR.ignoreTimeScale = false;
    }

    private void OnFinishShake()
    {
        m_effc.gameObject.SetActive(true);
        StartCoroutine("showDiam");
    }

    private IEnumerator stopPingpong()
    {
        // Lets the 0.5 s grow finish and the shake run a little longer before the diamond replaces
        // the box.
        yield return new WaitForSeconds(0.8f);

        m_boxSpr.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0);
        if (m_boxSpr.GetComponent<TweenRotation>() != null)
            Destroy(m_boxSpr.GetComponent<TweenRotation>());
        m_diamSpr.gameObject.SetActive(true);
        m_boxSpr.gameObject.SetActive(false);
        // Pops the diamond from 1.2 to 1.4 in 0.07 s, then back to 1.2 in 0.05 s; the second call
        // replaces the first tween after the wait.
        tweenScale(m_diamSpr.gameObject, new Vector3(1.2f, 1.2f, 1.2f), new Vector3(1.4f,1.4f,1.4f),0.07f);
        yield return new WaitForSeconds(0.07f);
        tweenScale(m_diamSpr.gameObject, new Vector3(1.4f, 1.4f, 1.4f), new Vector3(1.2f, 1.2f, 1.2f), 0.05f);
        OnFinishShake();
    }

    private IEnumerator showDiam()
    {
        yield return new WaitForSeconds(4f);
        lotterycomp.m_diamSpri.gameObject.SetActive(true);
        m_getDiam.gameObject.SetActive(true);
        m_getDiamLabel.text = "[b]" + diamCount;
        countDown = 0;
        startCountDown = true;
        m_close.SetActive(true);
    }

    private void recursionForObj(Transform tran)
    {
        var childCount = tran.childCount;
        for (var i = 0; i < childCount; i++)
        {
            tran.GetChild(i).gameObject.layer = LayerMask.NameToLayer("Player");

            if (tran.GetChild(i).childCount > 0)
            {
                recursionForObj(tran.GetChild(i));
            }
        }
    }
}
