/*
 * Window that opens the artifact selection panel. It parses a comma-separated
 * "index,selectPos,selectType,roleId" string from transData and passes the values to
 * ArtifactSelectWnd.InitSelectArtifact.
 */
using UnityEngine;

public class SelectArtifactWnd : BaseWnd
{
    public static string NAME = "SelectArtifactWnd";
    public ArtifactSelectWnd mArtifactSelect;

    public SelectArtifactWnd():base(NAME)
	{
		
    }



    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mArtifactSelect = WndRootGameobject.GetComponent<ArtifactSelectWnd>();
        if (null != mArtifactSelect)
        {
            if (null != transData)
            {
                // Missing trailing fields stay 0. For example, "3,2" gives index 3, selectPos 2,
                // selectType 0 and roleId 0. Non-numeric fields make Parse throw.
                string[] parts = transData.ToString().Split(',');
                int index = 0;
                int selectPos = 0;
                int selectType = 0;
                ulong roleId =0;
                if (parts.Length > 0)
                {
                    index = int.Parse(parts[0]);
                    if (parts.Length > 1)
                    {
                        selectPos = int.Parse(parts[1]);
                    }
                    if (parts.Length > 2)
                    {
                        selectType = int.Parse(parts[2]);
                    }
                    if (parts.Length > 3)
                    {
                        roleId = ulong.Parse(parts[3]);
                    }
                }
                WndRootGameobject.SetActive(true);
                mArtifactSelect.InitSelectArtifact(index, selectPos, selectType , roleId);
            }
        }
        else
        {
            // Without the component, the window root is hidden.
            WndRootGameobject.SetActive(false);
        }
    }
	
	
    protected override void OnClose()
    {
        base.OnClose();
    }
	
	
}
