/*
 * Places NGUI elements over 3D models of the main city. Each method projects a model or marker
 * transform through m_cam with Util.CaculateNguiPos, adding an offset, and writes the result with
 * z set to 0 into a UI transform's local position. The UI root height used for this is read once
 * and cached.
 */
using UnityEngine;

public class MajorDoorplate : MonoBehaviour {

	//挂载的摄像机
	public Camera m_cam;
	//闯关的npc
	public GameObject[] m_arenaMans;
	//两个小人举牌子的位置
	public Transform[] m_armTs;
	//食物对话气泡位置
	public Transform m_eatBunT;
	public Transform m_Statue;
	/// <summary>
	/// The major doorplate offsets.
	/// </summary>
	public Vector2[] majorDoorplateOffsets;
	/// <summary>
	/// 需要计算的模型的Transform
	/// </summary>
	public Transform[] m_modelTransforms;
	/// <summary>
	/// 需要计算的云的位置Transform
	/// </summary>
	public Transform[] m_cloudTransforms;
	private int uiRootSizeY = 0;
	private Vector2 tmpV2 = Vector2.zero;
	private Vector3 tmpV3 = Vector3.zero;
	/// <summary>
	/// 主页摄像机工作的时候的更新计算
	/// </summary>
	public void ShowDoorplateUpdate(Transform[] doorplateUIs){
		// Index i pairs doorplateUIs with m_modelTransforms and majorDoorplateOffsets, so both
		// arrays must be at least as long as doorplateUIs.
		for(int i = 0 ; i < doorplateUIs.Length ; i ++){
			tmpV2 = Util.CaculateNguiPos(m_cam, m_modelTransforms[i], majorDoorplateOffsets[i], PropUiRootSizeY);
			tmpV3.x = tmpV2.x;
			tmpV3.y = tmpV2.y;
			tmpV3.z = 0;
			doorplateUIs[i].localPosition = tmpV3;
		}
	}


	/// <summary>
	/// Zero marks the height as not yet read, so a root height of 0 is read again on every use.
	/// </summary>
	private int PropUiRootSizeY{get{
		if(uiRootSizeY == 0){
			uiRootSizeY = (int)Game.GetUIRootSize().y;
		}
		return uiRootSizeY;
	}}


	/// <summary>
	/// 显示闯关的npc红脸男
	/// </summary>
	public void OpenArenaNPCMen()
	{
		for(int i=0; i<m_arenaMans.Length; i++)
		{
			m_arenaMans[i].SetActive(true);
		}
	}


	/// <summary>
	/// 显示举牌子的位置
	/// </summary>
	public void ShowArmsNPCSpeaking(Transform t,int index)
	{

		// index picks one of the markers in m_armTs, and the fixed offset (240, -120) is applied
		// to it.
		tmpV2 = Util.CaculateNguiPos(m_cam,m_armTs[index],new Vector2(240,-120),PropUiRootSizeY);
		tmpV3.x = tmpV2.x;
		tmpV3.y = tmpV2.y;
		tmpV3.z = 0;
		t.localPosition = tmpV3;
	}
	
	public void ShowEatBunSpeaking(Transform t)
	{
		tmpV2 = Util.CaculateNguiPos(m_cam,m_eatBunT,new Vector2(0,100),PropUiRootSizeY);
		tmpV3.x = tmpV2.x;
		tmpV3.y = tmpV2.y;
		tmpV3.z = 0;
		t.localPosition = tmpV3;
	}
	
	public void ShowStatue(Transform t)
	{
		tmpV2 = Util.CaculateNguiPos(m_cam,m_Statue,new Vector2(0,100),PropUiRootSizeY);
		tmpV3.x = tmpV2.x;
		tmpV3.y = tmpV2.y;
		tmpV3.z = 0;
		t.localPosition = tmpV3;
	}
}
