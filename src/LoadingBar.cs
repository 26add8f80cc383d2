/*
 * Shows a loading bar cloned from a Resources prefab under the UI camera's Anchor and updates its
 * percent label and slider. The singleton lives on its own GameObject that survives scene loads;
 * Show does nothing while a bar exists or when the prefab is missing, and Hide destroys both the
 * bar and the singleton object so the next Instance access builds a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingBar : MonoBehaviour
{
    private static LoadingBar _instance;

    private GameObject _loadingBarObj;

    private UILabel nameLabel;
    private UILabel progressLabel;
    private UILabel loadingTipsLabel;

    private UILoadingBarSlider slider;

    private string _prefabPath = "Persistance/Loading/P_LoadingPrefab";

    public static LoadingBar Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("LoadingBar");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<LoadingBar>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Only the prefab's UILoadingBar child is cloned; the coroutine then adds the spinning tween.
    /// </summary>
    public void Show()
    {
        if (_loadingBarObj != null) return;
        GameObject pow = (GameObject)Resources.Load(_prefabPath);
        if (pow == null) return;
        GameObject uiRoot = Game.GetUIManager().GetUICamera().gameObject.transform.Find("Anchor").gameObject;
        if (uiRoot == null) return;
        _loadingBarObj = NGUITools.AddChild(uiRoot, pow.transform.Find("UILoadingBar").gameObject);
        nameLabel = _loadingBarObj.transform.Find("Load/LblName").GetComponent<UILabel>();

		StartCoroutine(_Show());
	}

    IEnumerator _Show()
    {
        _ShowMonkey();
        _ShowRotate();
        yield return null;
    }
    private void _ShowRotate()
    {
        GameObject go = _loadingBarObj.transform.Find("Load/BG1").gameObject;
        // Turns Load/BG1 from 0 to -180 degrees around Z over 8 seconds at constant speed,
        // restarting from 0 each cycle.
        TweenRotation powTweenEffect = go.AddComponent<TweenRotation>();

        powTweenEffect.duration = 8;
        powTweenEffect.from = new Vector3(0, 0 , 0 );
        powTweenEffect.to = new Vector3(0, 0, -180 );
        powTweenEffect.style = UITweener.Style.Loop;
        powTweenEffect.method = UITweener.Method.Linear;
        powTweenEffect.delay = 0;
    }

    public void Hide()
    {
        this.Destroy();
    }

    public void Destroy()
    {
        Destroy(_loadingBarObj);

        // Destroying the host GameObject also removes this component, and clearing _instance lets
        // Instance create a fresh one.
        if (_instance == this)
        {
            Destroy(_instance.gameObject);

            _instance = null;
        }
    }

    /// <summary>
    /// Ignored until Show has built the bar; the label and slider are found once and then cached.
    /// </summary>
    public void UpdateProgress(string name, string progress, float percent)
    {
        if (_loadingBarObj == null) return;

        if (progressLabel == null)
        {
            progressLabel = _loadingBarObj.transform.Find("Load/LblPercent").GetComponent<UILabel>();
        }
        progressLabel.text = progress;

        if (slider == null)
        {
            slider = _loadingBarObj.transform.Find("Load/Progress").GetComponent<UILoadingBarSlider>();
        }
        slider.SetLoadingProgress(percent);
    }

    public void UpdateProgress_ResLoading(int cur, int total)
    {
        float percent = (float)cur / (float)total;
        string progress = ((int)(percent * 100)).ToString();
    }

    private void _ShowMonkey()
    {
    }
}
