/*
 * Shows a small tip panel for a hero job. SetJobTips picks the localized name and tip texts and
 * the job icon for the given job value, then activates the panel; tapping the background hides it
 * again.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_HeroJobTips : MonoBehaviour {
	public UILabel name;
	public UILabel tips;
	public UISprite job;
	public GameObject bg;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (bg).onClick = MSGCloseJobTips;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Protagonist, and any value outside the listed jobs, leaves the labels untouched and doesn't
	/// show the panel, so the caller sees nothing happen.
	/// </summary>
	public void SetJobTips(int value){
		switch ((CommonDefine.HeroJob)value ) {
			case CommonDefine.HeroJob.Protagonist:// 君主
				break;
			case CommonDefine.HeroJob.Assist://支援
				name.text =Game.GetLanguageByKey("HeroUI000041");
				tips.text = Game.GetLanguageByKey("HeroUI000042");
				job.spriteName = CommonDefine.jobIcon (value)[0];
				this.gameObject.SetActive(true);
				break;
			case CommonDefine.HeroJob.Atk://统帅
				name.text = Game.GetLanguageByKey("HeroUI000035");
				tips.text =Game.GetLanguageByKey("HeroUI000036");
				job.spriteName = CommonDefine.jobIcon (value)[0];
				this.gameObject.SetActive(true);
				break;
			case CommonDefine.HeroJob.Defense://防御
				name.text = Game.GetLanguageByKey("HeroUI000037");
				tips.text = Game.GetLanguageByKey("HeroUI000038");
				job.spriteName = CommonDefine.jobIcon (value)[0];
				this.gameObject.SetActive(true);
				break;
			case CommonDefine.HeroJob.MAtk://智谋
				name.text = Game.GetLanguageByKey("HeroUI000043");
				tips.text = Game.GetLanguageByKey("HeroUI000044");
				job.spriteName = CommonDefine.jobIcon (value)[0];
				this.gameObject.SetActive(true);
				break;
			case CommonDefine.HeroJob.Snipe://谋略
				name.text = Game.GetLanguageByKey("HeroUI000039");
				tips.text = Game.GetLanguageByKey("HeroUI000040");
				job.spriteName = CommonDefine.jobIcon (value)[0];
				this.gameObject.SetActive(true);
				break;
		}
	}
	void MSGCloseJobTips(GameObject go){
		this.gameObject.SetActive(false);
		
	}
}
