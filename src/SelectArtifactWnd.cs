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
                string[] str = transData.ToString().Split(',');
                int index = 0;
                int selectPos = 0;
                int selectType = 0;
                ulong roleId =0;
                if (str.Length > 0)
                {
                    index = int.Parse(str[0]);
                    if (str.Length > 1)
                    {
                        selectPos = int.Parse(str[1]);
                    }
                    if (str.Length > 2)
                    {
                        selectType = int.Parse(str[2]);
                    }
                    if (str.Length > 3)
                    {
                        roleId = ulong.Parse(str[3]);
                    }
                }
                WndRootGameobject.SetActive(true);
                mArtifactSelect.InitSelectArtifact(index, selectPos, selectType , roleId);
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }
	
	
    protected override void OnClose()
    {
        base.OnClose();
    }
	
	
}
