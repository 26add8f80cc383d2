/*
 * A hero card of the trial and camp embattle windows: the card fields of UI_EmbattleHeroItem plus
 * the hero's remaining hp bar, its anger, the dead marker with its text, and clone, the icon copy
 * that the windows turn upright after moving it.
 */
using UnityEngine;

public class TrialHeroItem : MonoBehaviour
{
	public UISlider hp;

	public UISprite die;

	public UILabel dieLabel;

	public UILabel anger;

	public GameObject clone;

	public UISprite moveSp;

	//武将名
	public new UILabel name;

	public ulong uid;

	public int tid;

	public int pos;

	public EmbattleProxy.HeroType heroType = EmbattleProxy.HeroType.Mine;

	public uint playerID;

	/// <summary>
	/// 怒气
	/// </summary>
	public void AngerValue(long angerValue, int heroID)
	{
		if (anger != null)
		{
			anger.text = angerValue.ToString();
			anger.gameObject.SetActive(angerValue > 0);
		}
	}

	public void ShowDieLabel(bool show, string key)
	{
		if (dieLabel != null)
		{
			dieLabel.text = Game.GetLanguageByKey(key);
			dieLabel.gameObject.SetActive(show);
		}
	}
}
