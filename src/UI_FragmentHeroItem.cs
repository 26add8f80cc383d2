/*
 * Builds a hero-fragment card: the hero icon with its job mark, and a progress bar and count of
 * fragments owned against fragments needed. The bar sprite changes to the "full" version once the
 * owned count reaches the combine count.
 */
using UnityEngine;

public class UI_FragmentHeroItem : MonoBehaviour {
	//头像
	public Transform Heroicon;
	public UILabel sum;
	public UISlider sumSlider;
	public UISprite sliderSp;
	public UISprite ifUpgrade;
	public UISprite nameSp;
	public UILabel nameLabel;
	[HideInInspector]
	public bool heroIcon;
	[HideInInspector]
	public DRecruitHero mData;
	[HideInInspector]
	public RecruitHero hData;
	[HideInInspector]
	public int uid;

	void Start () {
	
	}
	
	void Update () {
	
	}
		
	public void SerFragmentHeroData(DRecruitHero info)
	{
		mData = info ;
		
		GameObject icon = Game.GetResourceManager().GetIconByKey(null,info.HeroDB.HeroID,IconType.HeroIcon,10,IconSize.Thick);
		icon.transform.parent = Heroicon.transform;
		icon.transform.localScale = Vector3.one;
		icon.transform.localPosition = Vector3.zero;
		icon.GetComponent<UIIconManager>().SetIconJob(info.HeroDB.Job);
		icon.GetComponent<BoxCollider>().enabled = false;
		// Equality counts as full, so 50 owned of 50 needed already uses the full sprite.
		if(info.ItemDB.CombineCount <= info.HeroDebris.count)
		{
			sliderSp.spriteName = "SG2_UI_BGeneral_Starfull";
		}
		else
		{
			sliderSp.spriteName = "SG2_UI_BGeneral_Star";
		}
		
		sum.text = string.Format("[b]{0}/{1}[-]",info.HeroDebris.count,info.ItemDB.CombineCount);
		
		// Float division gives the fill: 30 owned of 50 needed sets the slider to 0.6.
		sumSlider.value = (float)info.HeroDebris.count/(float)info.ItemDB.CombineCount;
		
		this.gameObject.SetActive(true);
	}
}
