/*
 * Wraps one UI_HeroSkill card as a popup: each Show method fills the card first and then activates
 * this object, and tapping the background hides it.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_HeroSkillDetailed : MonoBehaviour {
	public UI_HeroSkill skill;
	public GameObject bg;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (bg).onClick = this.MSGClose;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowSkillDetailed (int tid )
	{
		skill.SetHeroSkillInfo (tid);
		this.gameObject.SetActive (true);
	}
    public void ShowSkillGiftProp(int id,int gride)
    {
        skill.SetHeroGiftProp(id,gride);
        this.gameObject.SetActive(true);
    }
	void MSGClose(GameObject go){
		this.gameObject.SetActive (false);
	}
}
