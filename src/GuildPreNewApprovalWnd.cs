/*
 * Rebuilds the new-applicant grid from a list of NGTApplySummary. Every existing row is destroyed,
 * then one clone of the template item is made per entry and filled with the shared colonel flag,
 * and the grid is told to lay out again. An empty list leaves the grid cleared.
 */
using UnityEngine;
using SanGuo.Protocol;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

public class GuildPreNewApprovalWnd : MonoBehaviour {

    /// <summary>
    /// 新申请人员列表
    /// </summary>
    public UIGrid newApprovalGrid;
    /// <summary>
    /// 新申请人员item
    /// </summary>
    public GuildPreNewApprovalItem item;

	void Start () {
	
	}
	
	void Update () {
	
	}
    /// <summary>
    /// 帮派-->军团-->联邦队伍 新申请人员设置
    /// </summary>
    /// <param name="newInfo"></param>
    /// <param name="colonel">是否军团长</param>
    public void SetNewApprovalData(List<NGTApplySummary> newInfo, bool colonel) //colonel 0 不是军团长 1是
    {
        gameObject.SetActive(true);
        SetNewPersonList(newInfo, colonel);

    }
    /// <summary>
    /// 新申请人员列表
    /// </summary>
    /// <param name="info"></param>
    private void SetNewPersonList(List<NGTApplySummary> info, bool colonel)
    {
        CloseGridItem();
        for (int i = 0; i < info.Count; i++)
        {
            GameObject obj = UnityEngine.Object.Instantiate(item.gameObject);
            obj.transform.parent = newApprovalGrid.transform;
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<GuildPreNewApprovalItem>().SetNewApprovalItem(info[i], colonel);
        }
        newApprovalGrid.repositionNow = true;
    }

      private void CloseGridItem()
      {
          List<Transform> grid = newApprovalGrid.GetChildList();
          foreach (var item in grid)
          {
              // Rows are removed from the grid and unparented before Destroy, because Destroy only
              // takes effect at the end of the frame and the reposition would otherwise still
              // count them.
              newApprovalGrid.RemoveChild(item);
              item.parent = null;
              Destroy(item.gameObject);
          }
      }
}
