/*
 * Positions name tags over boss, NPC and hero models by turning each model's position into an NGUI
 * position. Start fills fixed 20-slot arrays of model transforms and tag offsets, keyed by the
 * number in each child's name. The three Show…lateUpdate methods are then called with arrays of
 * tag transforms, where tag i follows model i. Every tag is lowered by an amount that depends on
 * the window component's pSize, and all three methods share the same scratch vectors.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneMainTeamStronghold : MonoBehaviour {

	/// <summary>
	/// DoRemoveObj hides these objects but leaves them in the list, so calling it again does no
	/// harm.
	/// </summary>
	public List<GameObject> mRemoveObj = new List<GameObject>();

    //时下移动距离
    public float DownMoveFloat;

	public void DoRemoveObj()
	{
		mRemoveObj.ForEach(x => x.gameObject.SetActive(false));
	}

    public HRSceneTeamStrongholdWndComponent mHRSceneTeamStrongholdWndComponent;

    /// <summary>
    /// Scratch vectors shared by all three update methods; z is reset to 0 on every use, so no
    /// value carries over between tags.
    /// </summary>
    Vector2 tmpV2 = Vector2.zero;
    Vector3 tmpV3 = Vector3.zero;
    public Camera m_cam;

    private int uiRootSizeY;
    /// <summary>
    /// Reads the UI root height once and keeps it; 0 counts as not yet read, so a root height of 0
    /// would be read again on every access.
    /// </summary>
    private int PropUiRootSizeY
    {
        get
        {
            if (uiRootSizeY == 0)
            {
                uiRootSizeY = (int)Game.GetUIRootSize().y;
            }
            return uiRootSizeY;
        }
    }
    public Transform[] m_BossmodelTransforms;
    public Vector2[] BossDoorplateOffsets;
    public Transform[] m_NPCmodelTransforms;
    public Vector2[] NPCDoorplateOffsets;
    public Transform[] m_HeromodelTransforms;
    public Vector2[] HeroDoorplateOffsets;
	// Use this for initialization
	void Start () {
        // Every model found gets this same offset, 120 units above its position.
        Vector2 vec2 = new Vector2(0, 120);
        // A slot's index is the number in the child's name, so slots with no matching child stay
        // null.
        m_BossmodelTransforms = new Transform[20];
        BossDoorplateOffsets = new Vector2[20];
        m_HeromodelTransforms = new Transform[20];
        HeroDoorplateOffsets = new Vector2[20];

        //王座
        for (int i = 0; i < 3; i++)
        {
            NPCDoorplateOffsets.SetValue(vec2, i);
        }

        for (int i = 0; i < base.transform.childCount; i++)
        {
            for (int j = 0; j < 20; j++)
            {
                // Example: a child named "boss7" matches only at j = 7 and fills slot 7; "boss20"
                // matches no j from 0 to 19 and is ignored.
                if (base.transform.GetChild(i).name == string.Format("boss{0}", j))
                {
                    m_BossmodelTransforms.SetValue(base.transform.GetChild(i), j);
                    BossDoorplateOffsets.SetValue(vec2,j);
                }
            }
        }
        Transform roleTrans = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroList");
        for (int i = 0; i < roleTrans.childCount; i++)
        {
            for (int j = 0; j < 20; j++)
            {
                // Hero children must be named by a bare number: "3" fills slot 3, while "03" or
                // "hero3" matches nothing.
                if (roleTrans.GetChild(i).name == string.Format("{0}", j))
                {
                    m_HeromodelTransforms.SetValue(roleTrans.GetChild(i), j);
                    HeroDoorplateOffsets.SetValue(vec2, j);
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}

   

    /// <summary>
    /// 更新头像
    /// </summary>
    /// <param name="doorplateUIs"></param>
    public void ShowBosslateUpdate(Transform[] doorplateUIs)
    {
        // The loop length comes from the tag array, so every index i used here needs a model in
        // slot i of the boss array.
        for (int i = 0; i < doorplateUIs.Length; ++i)
        {
            tmpV2 = Util.CaculateNguiPos(m_cam, m_BossmodelTransforms[i],
                BossDoorplateOffsets[i], PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0f;

            // Drops the tag by (1 - pSize) * DownMoveFloat: with pSize 1 it stays put, and with
            // pSize 0.8 and DownMoveFloat 50 it moves down 10 units.
            doorplateUIs[i].localPosition = tmpV3 - new Vector3(0, (1 - mHRSceneTeamStrongholdWndComponent.pSize) * DownMoveFloat, 0);
        }
    }

     /// <summary>
    /// 更新头像
    /// </summary>
    /// <param name="doorplateUIs"></param>
    public void ShowNPClateUpdate(Transform[] doorplateUIs)
    {
        for (int i = 0; i < doorplateUIs.Length; ++i)
        {
            tmpV2 = Util.CaculateNguiPos(m_cam, m_NPCmodelTransforms[i],
                NPCDoorplateOffsets[i], PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0f;

            doorplateUIs[i].localPosition = tmpV3 - new Vector3(0, (1 - mHRSceneTeamStrongholdWndComponent.pSize) * DownMoveFloat, 0);
        }
    }
    /// <summary>
    /// Works like the boss and NPC versions, but reads the hero slots filled from the HeroList
    /// children.
    /// </summary>
    public void ShowHerolateUpdate(Transform[] doorplateUIs)
    {
        for (int i = 0; i < doorplateUIs.Length; ++i)
        {
            tmpV2 = Util.CaculateNguiPos(m_cam, m_HeromodelTransforms[i],
                HeroDoorplateOffsets[i], PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0f;

            doorplateUIs[i].localPosition = tmpV3 - new Vector3(0, (1 - mHRSceneTeamStrongholdWndComponent.pSize) * DownMoveFloat, 0);
        }
    }
}
