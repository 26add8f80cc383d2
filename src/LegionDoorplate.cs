/*
 * Places NGUI nameplates over 3D models. For each index it projects m_modelTransforms[i] through
 * m_cam with offset majorDoorplateOffsets[i] and writes the result, at z 0, to doorplateUIs[i].
 */
using UnityEngine;

public class LegionDoorplate : MonoBehaviour {

    public Camera m_cam;
    /// <summary>
    /// 军团战门牌偏移量组
    /// </summary>
    public Vector2[] majorDoorplateOffsets;

    private Vector2 tmpV2 = Vector2.zero;
    private Vector3 tmpV3 = Vector3.zero;
    /// <summary>
    /// 玩家标记模型，一般为武将
    /// </summary>
    public Transform[] m_modelTransforms;


    private int uiRootSizeY;
    private int PropUiRootSizeY
    {
        get
        {
            // The UI root height is read once and cached; zero means it has not been read yet.
            if (uiRootSizeY == 0)
            {
                uiRootSizeY = (int)Game.GetUIRootSize().y;
            }
            return uiRootSizeY;
        }
    }
    public void ShowDoorplateUpdate(Transform[] doorplateUIs)
    {
        // doorplateUIs sets the count, so both serialized arrays need at least as many entries.
        for (int i = 0; i < doorplateUIs.Length; i++)
        {
            tmpV2 = Util.CaculateNguiPos(m_cam, m_modelTransforms[i], majorDoorplateOffsets[i], PropUiRootSizeY);
            tmpV3.x = tmpV2.x;
            tmpV3.y = tmpV2.y;
            tmpV3.z = 0;
            doorplateUIs[i].localPosition = tmpV3;
        }
    }
}
