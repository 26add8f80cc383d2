/*
 * Implements the two arena overlays: a net-wait blocker that escalates from a faint cover to a
 * spinner to a confirm dialog, and a scene fade that calls back once the screen is covered.
 * TopLoadingWndComponent only forwards calls to the two parts. Both rely on timed steps, using
 * coroutines for the net wait and iTween for the fade, and each step checks state set by the step
 * before.
 */
using UnityEngine;
using System.Collections;

public class NetLoadingWndComponent : MonoBehaviour {
    public UISprite bgSprite;
    public GameObject sureWnd;
    public UIButton sureBtn;
    public GameObject centerObj;

    public float waitCenterTime = 3;     //等待转圈圈出现时间
    public float waitSureWndTime = 20;   //等待最终对话出现时间

    /// <summary>
    /// Tracks the last Show argument; the coroutines check it after each wait, so a hide during the
    /// wait keeps later stages from appearing.
    /// </summary>
    private bool mShow;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Show(bool show){
		if(show){
			((MonoBehaviour)this).gameObject.SetActive (true);
            // A repeated show while already shown reactivates the object but does not restart the
            // timers.
            if (!mShow)
            {
                UIEventListener.Get(this.sureBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSure);
                this.bgSprite.gameObject.SetActive(true);
                this.centerObj.SetActive(false);
                this.sureWnd.gameObject.SetActive(false);
                // The cover starts nearly transparent (alpha 0.01) and turns opaque only when the
                // spinner appears.
                this.bgSprite.color = new Color(1f, 1f, 1f, 0.01f);    
                StartCoroutine(ShowCenter());
            }  
		}else{
            if (this.gameObject.activeSelf)
            {
                this.bgSprite.gameObject.SetActive(false);
                this.centerObj.SetActive(false);
                this.sureWnd.gameObject.SetActive(false);
                StopCoroutine(ShowCenter());
                StopCoroutine(WaitShowSureWnd());
                gameObject.SetActive(false);    
            }
		}
        this.mShow = show;
	}


    public void OnClickSure(GameObject go)
    {
        // Confirming brings the spinner back and restarts the long wait, so with the defaults the
        // dialog returns 20 seconds later.
        this.bgSprite.color = new Color(1f, 1f, 1f, 1f);
        NGUITools.SetActive(this.centerObj, true);
        NGUITools.SetActive(this.sureWnd.gameObject, false);
        StartCoroutine(WaitShowSureWnd());
    }

    public System.Collections.IEnumerator ShowCenter()
    {
        // With the defaults the spinner shows 3 seconds after Show(true) and the dialog 20 seconds
        // after that, 23 seconds in total.
        yield return new WaitForSeconds(waitCenterTime);
        if (this.mShow)
        {
            this.bgSprite.color = new Color(1f, 1f, 1f, 1f);
            this.centerObj.SetActive(true);
            StartCoroutine(WaitShowSureWnd());
            Debug.Log("ShowCenter");
        }
    }

    public System.Collections.IEnumerator WaitShowSureWnd()
    {
        yield return new WaitForSeconds(waitSureWndTime);
        if (this.mShow)
        {
            this.centerObj.SetActive(false);
            this.sureWnd.gameObject.SetActive(true);
            Debug.Log("WaitShowSureWnd");
        }
    }
}

public class SceneLoadingWndComponent : MonoBehaviour
{
    public UISprite fadeSprite;
    //前期用马与代替扫光
    public GameObject horesObject;
    public TopLoadingWnd.SceneLoadingFadeInEnd mEndCallBack;
    public void Show(TopLoadingWnd.SceneLoadingFadeInEnd endCallBack)
    {
        mEndCallBack = endCallBack;
        gameObject.SetActive(true);
        fadeSprite.alpha = 0;

        Hashtable iTweenParam = new Hashtable();
        iTweenParam.Add("alpha", 1f);
        iTweenParam.Add("time", 0.05f);
        // iTween sends FadeInEnd to this object when the 0.05 second fade to full alpha ends,
        // passing the object as its parameter.
        iTweenParam.Add("oncomplete", "FadeInEnd");
        iTweenParam.Add("oncompletetarget", gameObject);
        iTweenParam.Add("oncompleteparams", gameObject);
        iTween.FadeTo(fadeSprite.gameObject, iTweenParam);
    }

    public void FadeInEnd(GameObject go)
    {
        if (mEndCallBack != null)
        {
            // The callback runs only once the sprite has reached full alpha.
            mEndCallBack();
        }
        if (horesObject != null)
        {
            horesObject.SetActive(true);
        }
    }

    public void Close()
    {
        // Removing a running tween first means a fade-in still in progress never reaches
        // FadeInEnd, so its callback is skipped.
        if (fadeSprite.gameObject.GetComponent<iTween>())
        {
            DestroyImmediate(fadeSprite.gameObject.GetComponent<iTween>());
        }
        if (gameObject.activeSelf)
        {
            if (horesObject != null)
            {
                horesObject.SetActive(false);
            }
            // The fade-out starts from 0.8 rather than the current alpha and reaches 0 in 0.1
            // seconds, after which FadeOutEnd deactivates the object.
            fadeSprite.alpha = 0.8f;
            Hashtable iTweenParam = new Hashtable();
            iTweenParam.Add("alpha", 0f);
            iTweenParam.Add("time", 0.1f);
            iTweenParam.Add("oncomplete", "FadeOutEnd");
            iTweenParam.Add("oncompletetarget", gameObject);
            iTweenParam.Add("oncompleteparams", gameObject);
            iTween.FadeTo(fadeSprite.gameObject, iTweenParam);
        }
    }

    public void FadeOutEnd(GameObject go)
    {
        gameObject.SetActive(false);
    }
}

public class TopLoadingWndComponent : MonoBehaviour
{
    public NetLoadingWndComponent netLoadingWnd;
    public SceneLoadingWndComponent sceneLoadingWnd;

    public void ShowNetLoading(bool show)
    {
        netLoadingWnd.Show(show);
    }

    public void ShowSceneLoading(TopLoadingWnd.SceneLoadingFadeInEnd endCallBack)
    {
        sceneLoadingWnd.Show(endCallBack);
    }

    public void CloseSceneLoading()
    {
        sceneLoadingWnd.Close();
    }
}
