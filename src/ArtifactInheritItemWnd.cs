/*
 * Fills an artifact detail panel with the artifact's name, strengthen level, star sprites, icon,
 * career icons and a list of property and skill rows cloned from template objects. SetArtifact,
 * ShowArtifactSwitchProperty and NewArtifactSwitchProperty each activate the object and store the
 * equipment. They then set up the name, stars and icon before building rows. Rows are stacked
 * top-down by a vertical cursor (h, or high for the block layout) that each builder reads and then
 * lowers, so rows must be created in display order and the cursor reset first. Created rows are
 * kept in labelList or propertyItemDic so the next build can destroy them.
 */
using UnityEngine;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;
using System.Collections.Generic;
using System;
using CALNEREN.Patterns;

public class ArtifactInheritItemWnd : MonoBehaviour
{


	public GameObject iconPar;							    //图标
	public UILabel name;								    //名称Label
	public UILabel level;								   //等级label
	/// <summary>
	/// Star sprites. ShowArtifactStar uses the array length as the size of one star tier.
	/// </summary>
	public UISprite[] starS;						     	   //星星
	public GameObject disPar;                               //字
	public UIScrollView scrPan;                             //属性滑动view
	public GameObject disItem;                              //属性文本
	public UILabel artifactType;						   //神兵图文类型
	public GameObject artifactDesc;						   //神兵图文描述

	ArtifactProxy.EquipBase equip;                    //装备Base类
	GameObject go;                                    //图标Obj
	/// <summary>
	/// Rows and blocks built by ShowArtifactDis and NewShowArtifactDis. Each of those methods
	/// destroys them at its start.
	/// </summary>
	private List<GameObject> labelList=new List<GameObject>();   //属性List
	/// <summary>
	/// Children of the career list under NameLevelStar, cached once by InitJobObjList.
	/// </summary>
	private List<GameObject> jobObjList = new List<GameObject>();
	/// <summary>
	/// Vertical cursor for NewShowArtifactDis. It starts at orV3.y and drops by each block's
	/// height.
	/// </summary>
	private float high;
	/// <summary>
	/// Vertical cursor for rows in the scroll view. SetArtifact resets it to 138 and the switch
	/// view sets it to 35. Each row builder places its row relative to it and then lowers it.
	/// </summary>
	public float h=138;                                 //行高

	public Transform basisProperty;
	public Transform propertyItem;
	public Transform addProperty;
	public Transform addSkill;
	public Transform exclusiveSkill;

	/// <summary>
	/// Rows of the switch comparison view. The next ShowArtifactSwitchProperty call destroys and
	/// clears them.
	/// </summary>
	private List<GameObject> propertyItemDic = new List<GameObject>();

	// Use this for initialization
	void Start ()
	{
		// Stops the list from being dragged when its content fits inside the view.
		scrPan.disableDragIfFits = true;
	}

	/// <summary>
	/// Only the y value, 195, is read; it is the starting value of high for the block layout.
	/// </summary>
	private Vector3 orV3 = new Vector3(0, 195, 0);//改造后的主属性构造方法一
	private Vector3 liftV3 = new Vector3(0, 30, 0);//构造方法2到7
	private Vector3 propertyV3 = new Vector3(0, 25, 0);

	// Update is called once per frame
	void Update ()
	{
		
	}
    public void SetArtifactSwitch(){

    }

	/// <summary>
	/// Without toInfo, this lists info's current properties. With toInfo, it lists each property as
	/// old value against the value info's artifact would have at toInfo's strength level, star and
	/// steel entries.
	/// </summary>
	public void ShowArtifactSwitchProperty(ArtifactProxy.EquipBase info, ArtifactProxy.EquipBase toInfo)
	{
		this.gameObject.SetActive(true);

		// Starts the row cursor at 35 rather than 138, so the first row sits at y = 30.
		h = 35;
		equip = info;
		//设置神兵名称
		ShowName(info);
		//设置神兵的星级
		ShowArtifactStar((int)info.ServerEquipInfo.dwStar);
		//设置神兵头像
		ShowIcon(info, 0.8f, true, false);
		//显示神兵加成属性
		if (propertyItemDic.Count > 0)
		{
			// Removes the rows of the previous comparison before new ones are added.
			for (int i = 0; i < propertyItemDic.Count; i++)
			{
				Destroy(propertyItemDic[i]);
			}
		}
		propertyItemDic.Clear();
		if (toInfo == null)
		{
			// Fight is never listed. Values of 0 are still listed here, unlike in ShowArtifactDis.
			foreach (KeyValuePair<CommonDefine.HeroProperty, int> proerty in info.AllProperty)
			{
				if (proerty.Key != CommonDefine.HeroProperty.Fight)
				{
					var proObject = ArtifactSwitchPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)proerty.Key).name), proerty.Value);
					propertyItemDic.Add(proObject);
				}
			}
		}
		else
		{
			// The hero proxy supplies the equipped hero's level for the recalculation.
			HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

			Dictionary<CommonDefine.HeroProperty, int> tempNewDic = new Dictionary<CommonDefine.HeroProperty, int>();
			// Both lookups use info's table ids (StrengthenId, StarId) but toInfo's strength and
			// star, which combines this artifact's tables with the target's progress.
			SanGuo.DB.ArtifactStrengthen strength = SanGuo.DB.DBStore.instance.getArtifactStrengthenbyTypeAndLevel(info.Artifact.StrengthenId, (int)toInfo.ServerEquipInfo.dwStrength);
			SanGuo.DB.ArtifactStar star = SanGuo.DB.DBStore.instance.getArtifactStarbyTypeAndStar(info.Artifact.StarId, (int)toInfo.ServerEquipInfo.dwStar);

			// A dwHeroId of 0 is handled as unequipped, and level 0 is then passed to
			// ArtifactProperty in place of a hero level.
			if (info.ServerEquipInfo.dwHeroId != 0)
			{
				tempNewDic = CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactProperty((int)heroProxy.GetRecruitHero(info.ServerEquipInfo.dwHeroId).Level, info.Artifact, strength, star, toInfo.ServerEquipInfo.vecSteelInfo));
			}
			else
			{
				tempNewDic = CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactProperty(0, info.Artifact, strength, star, toInfo.ServerEquipInfo.vecSteelInfo));
			}
			// Walking every HeroProperty enum value gives a fixed row order and reaches keys
			// present in either dictionary, whatever order the dictionaries hold.
			Type proper = typeof(CommonDefine.HeroProperty);
			Array heroProperties = Enum.GetValues(proper);
			for (int i = 0; i < heroProperties.Length; i++)
			{
				// The property exists now. If the new dictionary lacks it, the row shows the
				// current value against 0, for example Attack 100 → 0.
				if (info.AllProperty.ContainsKey((CommonDefine.HeroProperty)heroProperties.GetValue(i)) && (CommonDefine.HeroProperty)heroProperties.GetValue(i) != CommonDefine.HeroProperty.Fight)
				{
					if (tempNewDic.ContainsKey((CommonDefine.HeroProperty)heroProperties.GetValue(i)))
					{
						var proObject = ArtifactSwitchAddPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)heroProperties.GetValue(i)).name), info.AllProperty[(CommonDefine.HeroProperty)heroProperties.GetValue(i)], tempNewDic[(CommonDefine.HeroProperty)heroProperties.GetValue(i)]);
						propertyItemDic.Add(proObject);
					}
					else
					{
						var proObject = ArtifactSwitchAddPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)heroProperties.GetValue(i)).name), info.AllProperty[(CommonDefine.HeroProperty)heroProperties.GetValue(i)], 0);
						propertyItemDic.Add(proObject);
					}
				}
				else if (tempNewDic.ContainsKey((CommonDefine.HeroProperty)heroProperties.GetValue(i)) && (CommonDefine.HeroProperty)heroProperties.GetValue(i) != CommonDefine.HeroProperty.Fight)
				{
					var proObject = ArtifactSwitchAddPropertyItem(Game.GetLanguageByKey(CommonDefine.PropertyType((int)heroProperties.GetValue(i)).name), 0, tempNewDic[(CommonDefine.HeroProperty)heroProperties.GetValue(i)]);
					propertyItemDic.Add(proObject);
				}
			}

		}



	}
	/// <summary>
	/// Block-style view that reads the strength level from the server info. It neither resets the
	/// scroll position nor h, because NewShowArtifactDis lays out by high.
	/// </summary>
	public void NewArtifactSwitchProperty(ArtifactProxy.EquipBase info){
		this.gameObject.SetActive(true);
		equip = info;
		//设置神兵名称
		NewShowName(info);
		//设置神兵的星级
		ShowArtifactStar((int)info.ServerEquipInfo.dwStar);
		//设置神兵头像
		ShowIcon(info, 0.8f, true, false);
		//显示神兵描述
		NewShowArtifactDis(info);
		//展示职业
		ShowJob(info);
	}
	//换装时切换显示
	private GameObject ArtifactSwitchPropertyItem(string propertyName, int propertyValue)
	{
		// Clones the plain row template and fills in the name and a bold value. It places the row
		// at h - 5 and lowers h by the printed text height plus 8. Example: h = 35 and printed
		// height 24 place the row at 30 and leave h = 3.
		GameObject propertyObj = Instantiate(disItem);
		UILabel _propertyName = PublicFunction.GetComponentByLocalPath<UILabel>(propertyObj, "PropertyName");
		UILabel _propertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyObj, "PropertyValue");
		
		_propertyName.text = propertyName;
		_propertyValue.text = string.Format("[b]{0}", propertyValue);
		
		_propertyName.gameObject.SetActive(true);
		_propertyValue.gameObject.SetActive(true);
		// The object name is set to the label's height as text.
		propertyObj.name = _propertyName.height.ToString();
		// Parenting under the scroll view's transform makes the row scroll with the list.
		propertyObj.transform.parent = scrPan.transform;
		propertyObj.transform.localScale = Vector3.one;
		propertyObj.transform.localPosition = new Vector3(0, h - 5, 0);
		// printedSize.y is the rendered text height. ArtifactProperty uses the label's height
		// instead.
		h -= _propertyName.printedSize.y + 8;
		propertyObj.SetActive(true);
		return propertyObj;
	}
	//换装时增加切换显示
	private GameObject ArtifactSwitchAddPropertyItem(string propertyName, int propertyValue, int addPropertyValue)
	{
		// The comparison template is looked up under the scroll view at DisPar/AddDisItem on every
		// call.
		Transform tempObj = PublicFunction.GetComponentByLocalPath<Transform>(scrPan.gameObject, "DisPar/AddDisItem");
		GameObject propertyObj = Instantiate(tempObj.gameObject);
		UILabel _propertyName = PublicFunction.GetComponentByLocalPath<UILabel>(propertyObj, "PropertyName");
		UILabel _propertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyObj, "PropertyValue");
		UILabel _addPropertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyObj, "AddPropertyValue");

		_propertyName.text = propertyName;
		_propertyValue.text = string.Format("[b]{0}", propertyValue);
		_addPropertyValue.text = string.Format("[b]{0}", addPropertyValue);
		// A drop is coloured (203,75,18). An equal or higher value is coloured (38,125,36), so 120
		// → 120 shows in that second colour.
		if (propertyValue > addPropertyValue)
		{
			_addPropertyValue.color = new Color32(203, 75, 18, 255);
		}
		else
		{
			_addPropertyValue.color = new Color32(38, 125, 36, 255);
		}
		
		
		_propertyName.gameObject.SetActive(true);
		_propertyValue.gameObject.SetActive(true);
		propertyObj.name = _propertyName.height.ToString();
		propertyObj.transform.parent = scrPan.transform;
		propertyObj.transform.localScale = Vector3.one;
		propertyObj.transform.localPosition = new Vector3(0, h - 5, 0);
		h -= _propertyName.printedSize.y + 8;
		propertyObj.SetActive(true);
		return propertyObj;
	}
	
	//设置神兵装备部件
	public void SetArtifact(ArtifactProxy.EquipBase info, float iconScale = 0.87f, bool iconShowLevel = false, bool canClick = true, bool isInital = false,int depth = 10,int maxStar = 0)
	{
		// Standard detail view. With isInital, the name shows the maximum level and the rows show
		// MaxProperty. Otherwise it uses the current strengthen level and AllProperty.
		this.gameObject.SetActive(true);

		// Resets the cursor so a rebuild starts at the top, not below the previous rows.
		h = 138;
		equip = info;
		//设置神兵名称
		ShowName(info, isInital);
		//设置神兵的星级
		ShowArtifactStar((int)info.ServerEquipInfo.dwStar);
		//设置神兵头像
		ShowIcon(info, iconScale, iconShowLevel, canClick,depth,maxStar);
		//显示神兵描述
		ShowArtifactDis(info, isInital);
		//滑动条复位
		scrPan.ResetPosition();
		//展示职业
		ShowJob(info);
	}
	//初始化神兵的对象
	private void InitJobObjList()
	{
		// The career sprites are looked up by path. If the path is missing, the list stays empty
		// and ShowName skips careers.
		Transform professional = this.transform.Find("NameLevelStar/Professional/jobList");
		if(professional != null)
		{
			// Filling only while empty keeps repeated calls from adding the same children again.
			if(jobObjList.Count == 0 )
			{
				for(int i=0;i<professional.transform.childCount;i++)
				{
					jobObjList.Add(professional.transform.GetChild(i).gameObject);
				}
			}
			// Hides every career sprite so that only the current artifact's careers are shown
			// afterwards.
			for(int i=0;i<jobObjList.Count;i++)
			{
				jobObjList[i].SetActive(false);
			}
		}
	}

	//设置神兵名称
	private void ShowName(ArtifactProxy.EquipBase info, bool isInital = false)
	{
		// InitJobObjList runs before the item check, so the career icons are hidden even when the
		// item lookup returns null.
		SanGuo.DB.Item equipItem = DBStore.instance.getItem(info.ItemID);
		InitJobObjList();

		if (equipItem != null)
		{
			if (name != null)
			{
				name.text = CommonDefine.NameColor(equipItem.ItemColor, Game.GetLanguageByKey(equipItem.ItemName));
			}
			if (level != null)
			{
				level.gameObject.SetActive(true);
				SanGuo.DB.ArtifactStrengthen _info = DBStore.instance.getArtifactStrengthen(info.ItemID);
				int length = 0;
				// For the initial view, the shown level is the number of strengthen rows of this
				// artifact's type, for example 60 rows gives 60. If the artifact has no strengthen
				// row, 100 is shown.
				if (isInital)
				{
					if (_info != null)
					{
						Dictionary<int, ArtifactStrengthen> artifactStrengthenDic = DBStore.instance.getArtifactStrengthenDicByType(_info.Type);
						// Parsing Count's string form yields Count itself.
						int.TryParse(artifactStrengthenDic.Count.ToString(), out length);
						level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), length);
					}
					else
					{
						level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), 100);
					}
				}
				
				else
				{
					level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), info.Strengthen.Level);
				}
			}
			if (artifactType != null)
			{
				artifactType.text = Game.GetLanguageByKey(DBStore.instance.getArtifactSlot(info.Artifact.Type).NameLang);
			}
			// Career i sets the sprite of the i-th cached child to the second entry returned by
			// jobIcon.
			if(jobObjList.Count >0 && info.Artifact.Career.Count > 0)
			{
				for(int i=0;i<info.Artifact.Career.Count;i++)
				{
					jobObjList[i].SetActive(true);
					jobObjList[i].GetComponent<UISprite>().spriteName = CommonDefine.jobIcon(info.Artifact.Career[i])[1];
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the same name and type as ShowName but leaves the career icons alone. It takes the
	/// level from ServerEquipInfo.dwStrength rather than info.Strengthen.
	/// </summary>
	private void NewShowName(ArtifactProxy.EquipBase info){
		SanGuo.DB.Item equipItem = DBStore.instance.getItem(info.ItemID);
		
		if (equipItem != null)
		{
			if (name != null)
			{
				name.text = CommonDefine.NameColor(equipItem.ItemColor, Game.GetLanguageByKey(equipItem.ItemName));
			}
			if (level != null)
			{
				level.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), info.ServerEquipInfo.dwStrength);
			}
			if (artifactType != null)
			{
				artifactType.text = Game.GetLanguageByKey(DBStore.instance.getArtifactSlot(info.Artifact.Type).NameLang);
			}
		}
	}
	//设置神兵星级
	private void ShowArtifactStar(int starNum)
	{
		// Stars beyond the sprite count show as a second tier. With 5 sprites and 7 stars, all 5
		// are visible and the first 2 use the Star5 sprite. With 3 stars, the first 3 are visible.
		// With 0 stars, all are hidden.
		int starLength = 0;
		// Exactly starS.Length stars leaves starLength at 0, so every sprite shows with the base
		// sprite.
		if (starNum > starS.Length)
		{
			starLength = starNum - starS.Length;
		}
		if (starLength != 0)
		{
			for (int i = 0; i < starS.Length; i++)
			{
				starS[i].spriteName = "SG_UI_ACustomsPass_Star";
				starS[i].gameObject.SetActive(true);
				if (i < starLength)
				{
					starS[i].spriteName = "SG_UI_ACustomsPass_Star5";
				}
			}
		}
		else
		{
			for (int i = 0; i < starS.Length; i++)
			{
				starS[i].spriteName = "SG_UI_ACustomsPass_Star";
				if (i < starNum)
				{
					starS[i].gameObject.SetActive(true);
				}
				else
				{
					starS[i].gameObject.SetActive(false);
				}
			}
		}
	}
	//设置神兵头像
	//iconScale是缩放大小，showLevel是否装备等级
	private void ShowIcon(ArtifactProxy.EquipBase info,float iconScale, bool showLevel,bool canClick = true,int depth = 10,int maxStar = 0)
	{
		// Panels without an icon parent skip the icon.
		if (iconPar == null)
		{
			return;
		}
		// The current go is passed in and the returned object replaces it in the field.
		go = Game.GetResourceManager().GetIconByKey(go , info.Artifact.Id,IconType.ItemIcon,depth,IconSize.Thick);
		go.transform.parent = iconPar.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one * iconScale;
		go.GetComponent<UIIconManager>().ActiveIconName(false);
		// A nonzero maxStar overrides the artifact's own star count on the icon.
		if (maxStar != 0)
		{
			go.GetComponent<UIIconManager>().SetStar(maxStar ,true);
		}
		else
		{
			go.GetComponent<UIIconManager>().SetStar(info.Star.Star, true);
		}
        // The level badge appears only when it is requested and the strength is above 0.
        if (showLevel && info.ServerEquipInfo.dwStrength > 0)
        {
            go.GetComponent<UIIconManager>().SetNewHeroLv((int)info.ServerEquipInfo.dwStrength);
        }
		// Disabling the collider stops the icon from receiving clicks.
		go.GetComponent<BoxCollider>().enabled = false;
	}
	
	//设置神兵加成属性
	private void ShowArtifactDis(ArtifactProxy.EquipBase info, bool isInital = false)
	{
		// Clears the previous build before new rows are placed from the current h.
		if (labelList.Count > 0)
		{
			for (int i = 0; i < labelList.Count; i ++)
			{
				Destroy(labelList[i]);
			}
		}
		GameObject dispar = null;
		// The section title key depends on whether the initial or the current view is shown.
		if (isInital)
		{
			dispar = LeftName("MainUI00049", 10, false);
		}
		else
		{
			dispar = LeftName("Artifact00009", 10, false);
		}
		labelList.Add(dispar);
		if (isInital)
		{
			// Rows with a value of 0, and Fight, are skipped in both branches.
			foreach (KeyValuePair<CommonDefine.HeroProperty, int> proerty in info.MaxProperty)
			{
				if (proerty.Value != 0 && proerty.Key != CommonDefine.HeroProperty.Fight)
				{
					GameObject proObject = ArtifactProperty((int)proerty.Key, Game.GetLanguageByKey(CommonDefine.PropertyType((int)proerty.Key).name), proerty.Value);
					labelList.Add(proObject);
				}
			}
		}
		else 
		{
			foreach (KeyValuePair<CommonDefine.HeroProperty, int> proerty in info.AllProperty)
			{
				if (proerty.Value != 0 && proerty.Key != CommonDefine.HeroProperty.Fight)
				{
					GameObject proObject = ArtifactProperty((int)proerty.Key, Game.GetLanguageByKey(CommonDefine.PropertyType((int)proerty.Key).name), proerty.Value );
					labelList.Add(proObject);
				}
			}
		}
		// Steel entries get their own header, 20 below the previous row, and rows coloured by
		// isSteel.
		if (info.ServerEquipInfo.vecSteelInfo.Count > 0)//显示神兵属性加成
		{
			GameObject steelDis = LeftName("Artifact00010", 20, false);
			labelList.Add(steelDis);
			for (int i = 0; i < info.ServerEquipInfo.vecSteelInfo.Count; i++)
			{
				GameObject proObject = ArtifactProperty((int)info.ServerEquipInfo.vecSteelInfo[i].dwId, Game.GetLanguageByKey(CommonDefine.PropertyType((int)info.ServerEquipInfo.vecSteelInfo[i].dwId).name), (int)info.ServerEquipInfo.vecSteelInfo[i].dwCount, true);
				labelList.Add(proObject);
			}
		}
		if (info.Star != null)
		{
			// Only the first id in SkillId is shown.
			if (info.Star.SkillId.Count > 0)//显示神兵获得技能描述
			{
				Skill skill = DBStore.instance.getSkill(info.Star.SkillId[0]);
				if (skill != null)
				{
					GameObject skilName = SkillLabel(Game.GetLanguageByKey(skill.NameID), skill.SkillLevel);
					GameObject skillD = SkillDic(Game.GetLanguageByKey(skill.DescID));
					labelList.Add(skilName);
					labelList.Add(skillD);
				}
			}
			// A SpeSkillId of 0 means there is no special skill, so no header is added.
			if (info.Star.SpeSkillId != 0)//显示神兵武力技能描述
			{
				Skill skill = DBStore.instance.getSkill(info.Star.SpeSkillId);
				if (skill != null)
				{
					GameObject speSkname = LeftName("Artifact00012", 20, true);
					GameObject skillD = SkillDic(Game.GetLanguageByKey(skill.DescID));
					labelList.Add(speSkname);
					labelList.Add(skillD);
				}
			}
		}
	}
	//展示神兵主信息模块
	private GameObject LeftName(string name, int addH = 10, bool isSpeSkill = false)
	{
		// Inside this method, name is the language-key parameter, not the name label field. The
		// header is placed at h - addH and lowers h by its height plus addH plus 28. Example: h =
		// 138, addH 10 and height 24 give y = 128 and leave h = 76.
		GameObject dispar = Instantiate(disItem);
		UILabel leftName = PublicFunction.GetComponentByLocalPath<UILabel>(dispar, "LeftName");
		leftName.text = Game.GetLanguageByKey(name);
		leftName.gameObject.SetActive(true);

		dispar.name = leftName.height.ToString();
		dispar.SetActive(true);
		dispar.transform.parent = scrPan.transform;
		dispar.transform.localScale = Vector3.one;
		dispar.transform.localPosition = new Vector3(0, h - addH, 0);
		h -= leftName.height + addH + 28;
		return dispar;
	}
	
	private GameObject ArtifactProperty(int propertyID, string propertyName, int propertyValue, bool isSteel = false)
	{
		
		// Lowers h by the label's height plus 8, unlike the switch rows, which use the printed
		// size.
		GameObject propertyObj = Instantiate(disItem);
		UILabel _propertyName = PublicFunction.GetComponentByLocalPath<UILabel>(propertyObj, "PropertyName");
		UILabel _propertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyObj, "PropertyValue");
		
		_propertyName.text = propertyName;
		_propertyValue.text = string.Format("[b]{0}", propertyValue);
		
		_propertyName.gameObject.SetActive(true);
		_propertyValue.gameObject.SetActive(true);
		propertyObj.name = _propertyName.height.ToString();
		propertyObj.transform.parent = scrPan.transform;
		propertyObj.transform.localScale = Vector3.one;
		propertyObj.transform.localPosition = new Vector3(0, h - 5, 0);
		h -= _propertyName.height + 8;
		propertyObj.SetActive(true);
		// Steel rows get the colour (193,66,0) and ordinary rows (105,65,32).
		if (isSteel)
		{
			_propertyName.color = new Color32(193, 66, 0, 255);
		}
		else
		{
			_propertyName.color = new Color32(105, 65, 32, 255);
		}
		return propertyObj;
	}
	
	/// <summary>
	/// The LeftName title is hidden. The SkillLevel label carries the skill name, the localized
	/// level word and the level, at font size 22. The row goes 15 below h, and h drops by its
	/// height plus 15.
	/// </summary>
	private GameObject SkillLabel(string skillName, int skillLevel)
	{
		GameObject skilName = Instantiate(disItem);
		UILabel _skillName = PublicFunction.GetComponentByLocalPath<UILabel>(skilName, "LeftName");
		UILabel _skillLevel = PublicFunction.GetComponentByLocalPath<UILabel>(skilName, "SkillLevel");
		
		_skillName.text = Game.GetLanguageByKey("Artifact00011");
		_skillLevel.text = string.Format("[b]{0} {1}{2}",  skillName, Game.GetLanguageByKey("Upgrade000002"), skillLevel);
		_skillName.gameObject.SetActive(false);
		_skillLevel.gameObject.SetActive(true);
		_skillLevel.fontSize = 22;
		skilName.name = _skillLevel.height.ToString();
		skilName.transform.parent = scrPan.transform;
		skilName.transform.localScale = Vector3.one;
		skilName.transform.localPosition = new Vector3(0, h - 15, 0);
		h -= _skillLevel.height +15;
		skilName.SetActive(true);
		
		return skilName;
	}
	
	/// <summary>
	/// The description is placed at h + 8, above the cursor, and then h drops by its height plus 8.
	/// The line spacing is set before the height is read.
	/// </summary>
	private GameObject SkillDic(string dic)
	{
		GameObject skillDic = Instantiate(disItem);
		UILabel skillDescLabel = PublicFunction.GetComponentByLocalPath<UILabel>(skillDic, "SkillDes");
		skillDescLabel.text = dic;
		skillDescLabel.gameObject.SetActive(true);
		skillDescLabel.spacingY = 4;
		skillDic.name = skillDescLabel.height.ToString();
		skillDic.transform.parent = scrPan.transform;
		skillDic.transform.localScale = Vector3.one;
		skillDic.transform.localPosition = new Vector3(0, h + 8, 0);
		h -= skillDescLabel.height + 8;
		skillDic.SetActive(true);
		return skillDic;
	}
	
	//展示神兵职业模块
	private void ShowJob(ArtifactProxy.EquipBase info)
	{
		// Uses the five sprites named 1 to 5. All are hidden first, then the first careers are
		// shown, up to five; careers beyond the fifth are ignored.
		if(artifactDesc != null)
		{
			List<UISprite> jobList = new List<UISprite>(){
				PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc,"1"),
				PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc,"2"),
				PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc,"3"),
				PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc,"4"),
				PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc,"5")
			};
			if (jobList.Count > 0)
			{
				for (int i = 0; i < jobList.Count;i++)
				{
					jobList[i].gameObject.SetActive(false);
				}
				if (info.Artifact.Career.Count > 0)
				{

					

					for (int i = 0; i < info.Artifact.Career.Count; i ++)
					{
						if (i < jobList.Count)
						{
							jobList[i].spriteName = CommonDefine.jobIcon(info.Artifact.Career[i])[1];
							jobList[i].gameObject.SetActive(true);
						}

					}
				}
			}
		}
	}
	//3星改版后的属性展现
	private void NewShowArtifactDis(ArtifactProxy.EquipBase info)
	{
		// Stacks template blocks under disPar rather than the scroll view, positioned by high,
		// which starts at 195.
		if (labelList.Count > 0)
		{
			for (int i = 0; i < labelList.Count; i ++)
			{
				Destroy(labelList[i]);
			}
		}
		high = orV3.y;
		int rowCount = 0;
		// Rows are 30 apart, starting at y = 5 in the block. The background is 32 per row. high
		// then drops by 32*(rows+1)+5, so 3 rows give a 389x96 background and high 195 - 133 = 62.
		if(info.InitialProperty.Count>0){
			GameObject basisPro=Instantiate(basisProperty.gameObject) as GameObject;
			basisPro.SetActive(true);
			Transform propertyPar = PublicFunction.GetComponentByLocalPath<Transform>(basisPro, "PropertyPar");
			UISprite bg=PublicFunction.GetComponentByLocalPath<UISprite>(basisPro, "BG");
			basisPro.transform.parent=disPar.transform;
			basisPro.transform.localScale=Vector3.one;
			basisPro.transform.localPosition=new Vector3(0,high);
			
			
			
			foreach (KeyValuePair<CommonDefine.HeroProperty, int> proerty in info.InitialProperty)
			{
				// Only nonzero properties other than Fight count as rows. If none qualify, the
				// background height is 0 and high still drops by 37.
				if (proerty.Value != 0 && proerty.Key != CommonDefine.HeroProperty.Fight)
				{
					GameObject proObject =Instantiate(propertyItem.gameObject) ;
					
					
					proObject.SetActive(true);
					UILabel proName=PublicFunction.GetComponentByLocalPath<UILabel>(proObject, "PropertyName");
					UILabel proValue=PublicFunction.GetComponentByLocalPath<UILabel>(proObject, "PropertyValue");
					proName.text=Game.GetLanguageByKey(CommonDefine.PropertyType((int)proerty.Key).name);
					proName.color=new Color32(109,74,42,255);
					proValue.text=string.Format("[b]{0}",proerty.Value);

					proObject.transform.parent=propertyPar;
					proObject.transform.localPosition=new Vector3(0,5-30*rowCount,0);
					proObject.transform.localScale=Vector3.one;

					
					
					rowCount++;
				}
			}
			bg.SetDimensions(389,32*rowCount);
			labelList.Add(basisPro);
			high-=32*(rowCount+1)+5;
		}
		if (info.ServerEquipInfo.vecSteelInfo.Count > 0)
		{
			GameObject proObject =Instantiate(addProperty.gameObject) ;
			
			Transform propertyPar = PublicFunction.GetComponentByLocalPath<Transform>(proObject, "PropertyPar");
			UISprite bg=PublicFunction.GetComponentByLocalPath<UISprite>(proObject, "BG");
			proObject.SetActive(true);
			proObject.transform.parent=disPar.transform;
			proObject.transform.localScale=Vector3.one;
			proObject.transform.localPosition=new Vector3(0,high);
			// The row counter restarts so the steel block measures only its own rows.
			rowCount=0;
			for (int i = 0; i < info.ServerEquipInfo.vecSteelInfo.Count; i++)
			{
				GameObject proChildObject =Instantiate(propertyItem.gameObject) ;
				
				proChildObject.SetActive(true);
				UILabel proName=PublicFunction.GetComponentByLocalPath<UILabel>(proChildObject, "PropertyName");
				UILabel proValue=PublicFunction.GetComponentByLocalPath<UILabel>(proChildObject, "PropertyValue");
				proName.color=new Color32(109,74,42,255);
				proName.text=Game.GetLanguageByKey(CommonDefine.PropertyType((int)info.ServerEquipInfo.vecSteelInfo[i].dwId).name);
				proValue.text=string.Format("[b]{0}",(int)info.ServerEquipInfo.vecSteelInfo[i].dwCount);
				
				proChildObject.transform.parent=propertyPar;
				proChildObject.transform.localPosition=new Vector3(0,5-30*rowCount,0);
				proChildObject.transform.localScale=Vector3.one;
				
				
				
				
				rowCount++;
			}
			
			bg.SetDimensions(389,32*rowCount);
			labelList.Add(proObject);
			high-=32*(rowCount+1)+5;
		}
		// Skill blocks are placed at the current high and do not change it.
		if (info.Star != null)
		{
			
			if (info.Star.SkillId.Count > 0)//显示神兵获得技能描述
			{
				// As in ShowArtifactDis, only the first SkillId is shown.
				Skill skill = DBStore.instance.getSkill(info.Star.SkillId[0]);
				if (skill != null)
				{
					GameObject proObject =Instantiate(addSkill.gameObject) ;
					proObject.transform.parent=disPar.transform;
					proObject.transform.localScale=Vector3.one;
					proObject.transform.localPosition=new Vector3(0,high);
					UILabel skilName =PublicFunction.GetComponentByLocalPath<UILabel>(proObject, "Name");
					UILabel skillD = PublicFunction.GetComponentByLocalPath<UILabel>(proObject, "Desc");
					skilName.text = string.Format("[b]{0} {1}{2}",  Game.GetLanguageByKey(skill.NameID), Game.GetLanguageByKey("Upgrade000002"), skill.SkillLevel);
					skillD.text=Game.GetLanguageByKey(skill.DescID);
					labelList.Add(proObject);
				}
			}
			if (info.Star.SpeSkillId != 0)//显示神兵武力技能描述
			{
				Skill skill = DBStore.instance.getSkill(info.Star.SpeSkillId);
				if (skill != null)
				{
					GameObject proObject =Instantiate(exclusiveSkill.gameObject) ;
					proObject.transform.parent=disPar.transform;
					proObject.transform.localScale=Vector3.one;
					proObject.transform.localPosition=new Vector3(0,high);
					UILabel skillD = PublicFunction.GetComponentByLocalPath<UILabel>(proObject, "Desc");
					skillD.text=Game.GetLanguageByKey(skill.DescID);
					labelList.Add(proObject);
				}
			}
		}
	}
}
