/*
 * Opens the artifact wash save window by parsing transData as "heroUID,artifactIndex" and passing
 * both to the ArtifactWashSaveWnd component on the window root.
 */
using UnityEngine;

public class HeroArtifactSaveWashWnd : BaseWnd
{
    public static string NAME = "HeroArtifactSaveWashWnd";
    public HeroArtifactSaveWashWnd() : base(NAME) { }

    /// <summary>
    /// 幻化保存窗口
    /// </summary>
    private ArtifactWashSaveWnd m_washSaveWnd = null;


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        m_washSaveWnd = WndRootGameobject.GetComponent<ArtifactWashSaveWnd>();
        if (m_washSaveWnd != null && transData != null)
        {
            string[] param = transData.ToString().Split(',');

            ulong heroUID = 0;
            // The index defaults to 1 only when there is no second part: "42" gives (42, 1), but
            // "42,x" gives (42, 0) because a failed TryParse writes 0.
            uint artifactIndex = 1;

            if (param.Length > 0)
            {
                ulong.TryParse(param[0], out heroUID);

                if (param.Length > 1)
                {
                    uint.TryParse(param[1], out artifactIndex);
                }
            }


            m_washSaveWnd.Init(heroUID, (int)artifactIndex);
        }
    }

}
