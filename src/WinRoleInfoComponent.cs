/*
 * Holds the NGUI sprites, labels and slider of one hero's slot on the battle-result screen;
 * ShowRoleInfo takes that hero's result info and returns on null.
 */
using UnityEngine;

public class WinRoleInfoComponent : MonoBehaviour {
    public UISprite roleIcon;
    public UISprite roleBackgroud;
    public UISprite roleFrame;
    public UISprite roleUp;
    public UILabel roleExp;
    public UISlider roleSlider;
    public UILabel roleLevel;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ShowRoleInfo(PVEProxy.BattleResultInfo.HeroInfo info){
		if(info == null){
			return;
		}
	}
}
