/*
 * Fills the equipment summary of the re-roll screen. The icon is placed under this object, and
 * labels show the coloured name with a +star suffix when the star count is nonzero, the level text
 * and the quench percentage.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class UI_EquipQuenchIcon :MonoBehaviour{
	/// <summary>
	///武将的全部信息. 
	/// </summary>
	public UILabel            name;         //武将名称
	public UILabel            lv;
	public UILabel            quench;       //当前淬灵
	
	//图标
	public Transform          icon;         //朝代icon
	private GameObject        go;//          coloricon 
	
	void Start () {
	}
	void Update () {
	}
	/// <summary>
	/// 接收武将数据
	/// 显示对应图标
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetEquipQuenchIconInfo(EquipQuenchIconData data){

		//实例化
		go=Game.GetResourceManager().GetIconByKey(go,data.tid,IconType.EquipIcon,10,IconSize.Fine);
		go.transform.parent=transform;
		go.transform.localPosition=Vector3.zero;
		go.transform.localScale=Vector3.one;

		//设置icon名称
		if(data.star!=0){
			name.text=string.Format ("[b]{0} [ff6d85]+{1}[-][-]",CommonDefine.NameColor(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).Colour,
			                                                       Game.GetLanguageByKey(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).NameID)),data.star);
		}else{
			name.text=string.Format ("[b]{0}[-]",CommonDefine.NameColor(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).Colour,
				                                                            Game.GetLanguageByKey(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getEquip(data.tid).NameID)));
		}
		lv.text=Game.GetLanguageByKeyValue("EquipUI000053",data.lv);
		//设置淬灵操作
		quench.text=string.Format("[b]{0}%[-]",data.quenchPercent);
	}
	/// <summary>
	/// 图标边框
	/// </summary>
	/// <returns>The frame name.</returns>
	/// <param name="star">Star.</param>
	private Color32 IconFrameName(int star){
		// Stars 0–4 share one colour, 5–6, 7–8 and 9 each get their own, and any other value
		// returns a default Color32.
		Color32 color=new Color32();
		switch(star){
		case 0:
		case 1:
		case 2:
			color=new Color32((byte)255,(byte)255,(byte)255,(byte)255);
			break;
		case 3:
		case 4:
			color=new Color32((byte)255,(byte)255,(byte)255,(byte)255);
			break;
		case 5:
		case 6:
			color=new Color32((byte)114,(byte)255,(byte)0,(byte)255);
			break;
		case 7:
		case 8:
			color=new Color32((byte)0,(byte)181,(byte)255,(byte)255);
			break;
		case 9:
			color=new Color32((byte)255,(byte)0,(byte)255,(byte)255);
			break;
		}
		return color;
	}
}
