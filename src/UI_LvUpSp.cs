/*
 * One unlock slot of the level-up window. SetLvUpSpData does nothing unless an icon atlas exists
 * for the key; otherwise it shows the icon in black with its title. The tips value then picks the
 * state: 0 hides the lock and chains ShowEff onto the slot's slide tween, while any other value
 * shows the lock and a condition text built from tips. The unlock effect runs as a chain: a shake,
 * then OnFinishShake scales and fades eff and turns the icon white after 0.1 s, then OnLightEnd
 * swaps eff for eff1.
 */
using System.Collections;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

public class UI_LvUpSp : MonoBehaviour 
{
    public UISprite icon;
    public UILabel name;
    public UISprite lockSp;
    public UILabel condition;
    public UISprite eff;
    public UISprite eff1;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    public void SetLvUpSpData(string title, string icon,int tips)
    {
        if (Game.GetResourceManager().GetIconAtlasByKey(icon )!= null)
        {

            this.icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(icon);
            this.icon.spriteName = icon;
            // The icon stays black until ShowPointIcon runs, so a locked slot never turns white.
            this.icon.color = Color.black;
            name.text = Game.GetLanguageByKey(title);
            if (tips == 0)
            {
                lockSp.gameObject.SetActive(false);
                condition.text = Game.GetLanguageByKey("LVUPUI1000001");
                GetComponent<TweenPosition>().AddOnFinished(ShowEff);
            }
            else
            {
                lockSp.gameObject.SetActive(true);
                condition.text = Game.GetLanguageByKeyValue("LVUPUI1000002", tips);
            }
        }
    }

    void ShowEff()
    {
        Hashtable hash = new Hashtable();
        hash.Add("amount", new Vector3(10f, 0, 0));
        hash.Add("time", 0.8f);
        hash.Add("delay", 0.2f);
        hash.Add("isLocal", true);
        // iTween calls OnFinishShake by name on oncompletetarget and passes oncompleteparams as
        // its argument, so both the name and the GameObject parameter must match.
        hash.Add("oncomplete", "OnFinishShake");
        hash.Add("oncompletetarget", this.gameObject);
        hash.Add("oncompleteparams", this.gameObject);

        hash.Add("looptype", iTween.LoopType.none);
        iTween.ShakePosition(this.gameObject, hash);

        icon.color = Color.black;
    }

    void OnFinishShake(GameObject go)
    {
        eff.gameObject.SetActive(true);
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localScale = Vector3.zero;
        Hashtable hash = new Hashtable();
        hash.Add("scale", Vector3.one*2);
        hash.Add("time", 0.2f);
        hash.Add("islocal", true);
        hash.Add("oncomplete", "OnLightEnd");
        hash.Add("oncompletetarget", this.gameObject);
        hash.Add("oncompleteparams", eff.gameObject);
        hash.Add("looptype", iTween.LoopType.none);

        iTween.ScaleTo(eff.gameObject, hash);


        Hashtable hash2 = new Hashtable();
        hash2.Add("amount", 0.5f);
        hash2.Add("time", 0.2f);
        hash2.Add("looptype", iTween.LoopType.none);

        iTween.FadeTo(eff.gameObject, hash2);
        // 0.1 s is halfway through the 0.2 s burst, so the icon brightens while eff is still
        // growing.
        Invoke("ShowPointIcon", 0.1f);
    }

    void ShowPointIcon()
    {
        icon.color = Color.white;
    }

    /// <summary>
    /// Ends the chain: the burst is hidden and eff1 stays on.
    /// </summary>
    void OnLightEnd()
    {
        eff1.gameObject.SetActive(true);
        eff.gameObject.SetActive(false);
    }



}
