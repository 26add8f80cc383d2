/*
 * The automatic artifact refining window's view (ArtifactAutoWashWnd). ShowChoose takes the
 * "equipId,washType" string the refining window opens it with; ShowResult shows how many batches
 * of the last automatic refining answer came back and how many of them were saved; RefreshCoin
 * redraws the player's diamonds and silver.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class ArtifactAutoWashWndComp : MonoBehaviour
{
    public UILabel resultLabel;
    public UILabel diamondLabel;
    public UILabel silverLabel;

    private ulong mEquipId;
    private int mWashType;

    public void ShowChoose(string choose)
    {
        string[] parts = choose.Split(',');
        ulong.TryParse(parts[0], out mEquipId);
        if (parts.Length > 1)
        {
            int.TryParse(parts[1], out mWashType);
        }
        RefreshCoin();
    }

    public void ShowResult()
    {
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        if (proxy == null || proxy.HeroArtifactDic == null || !proxy.HeroArtifactDic.ContainsKey(mEquipId))
        {
            return;
        }
        ArtifactProxy.EquipBase equip = proxy.HeroArtifactDic[mEquipId];
        int saved = 0;
        for (int i = 0; i < equip.AutoWashValueList.Count; i++)
        {
            if (equip.AutoWashValueList[i].saveBl)
            {
                saved++;
            }
        }
        if (resultLabel != null)
        {
            resultLabel.text = string.Format("{0}/{1}", saved, equip.AutoWashValueList.Count);
        }
    }

    public void RefreshCoin()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy == null || playerProxy.playerBaseInfo == null)
        {
            return;
        }
        if (diamondLabel != null)
        {
            diamondLabel.text = playerProxy.playerBaseInfo.diamond.ToString();
        }
        if (silverLabel != null)
        {
            silverLabel.text = playerProxy.playerBaseInfo.silver.ToString();
        }
    }
}
