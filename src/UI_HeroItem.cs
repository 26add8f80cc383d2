/*
 * Holds the data and widget references for one hero entry: uid, tid and pos, plus the icon, level,
 * frame, battle-state, profession, check and move widgets. Start and Update are empty, so other
 * code fills and reads these fields.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class UI_HeroItem : MonoBehaviour {

	public ulong uid;
	public int tid;
	/// <summary>
	/// Hidden from the inspector, so it is assigned from code.
	/// </summary>
	[HideInInspector]
	public NEWEmbattleWndComponent ebsWCom;
	public int pos;
	public UISprite icon;
    public UILabel grade;
	public UILabel lv;
    public UISprite IconFrame;
    public UISprite lvSp;
    public UISprite ifBattle;
    public UILabel ifBattleLa;
    public UISprite profession;
    public UISprite checkSp;
    public UISprite moveSp;


	// Use this for initialization
	void Start () {		
	
	}
	
	// Update is called once per frame
	void Update () {
    }
}
