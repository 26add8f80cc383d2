/*
 * The automatic artifact refining window's view (ArtifactAutoWashWnd). ShowChoose takes the
 * "equipId,washType" string the refining window opens it with and lists the piece's washable
 * properties (its Artifact row's WashId1), one toggle each; the wash button sends the automatic
 * refining (ArtifactProxy.SendAutoWash) for the chosen ones. ShowResult shows how many batches of
 * the last automatic refining answer came back and how many of them were saved; RefreshCoin redraws
 * the player's diamonds and silver.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class ArtifactAutoWashWndComp : MonoBehaviour
{
    public UILabel resultLabel;
    public UILabel diamondLabel;
    public UILabel silverLabel;
    public UIToggle[] propertyToggles;
    public GameObject washBtn;
    public GameObject closeBtn;

    /// <summary>
    /// ShowChoose fills these three fields, and both the wash button and ShowResult read them.
    /// mPropIds keeps the WashId1 order, so mPropIds[i] belongs to propertyToggles[i].
    /// </summary>
    private ulong mEquipId;
    private int mWashType;
    private List<uint> mPropIds = new List<uint>();

    void Start()
    {
        UIEventListener.Get(washBtn).onClick = OnClickWash;
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    public void ShowChoose(string choose)
    {
        string[] parts = choose.Split(',');
        // "12345,2" gives equip id 12345 and wash type 2. If the equip part fails to parse, the id
        // becomes 0. With no comma, mWashType is not touched and keeps its earlier value.
        ulong.TryParse(parts[0], out mEquipId);
        if (parts.Length > 1)
        {
            int.TryParse(parts[1], out mWashType);
        }
        mPropIds.Clear();
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        // If the equip id is not in HeroArtifactDic, mPropIds stays empty and every toggle is
        // hidden below.
        if (proxy.HeroArtifactDic.ContainsKey(mEquipId))
        {
            proxy.HeroArtifactDic[mEquipId].Artifact.WashId1.ForEach(w => mPropIds.Add((uint)w.id));
        }
        // Every toggle is unchecked. Only the first mPropIds.Count toggles are shown, so 3
        // properties with 5 toggles shows the first 3. Properties beyond the number of toggles get
        // no toggle.
        for (int i = 0; i < propertyToggles.Length; i++)
        {
            propertyToggles[i].gameObject.SetActive(i < mPropIds.Count);
            propertyToggles[i].value = false;
            if (i < mPropIds.Count)
            {
                propertyToggles[i].GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)mPropIds[i]).name);
            }
        }
        if (resultLabel != null)
        {
            resultLabel.text = string.Empty;
        }
        RefreshCoin();
    }

    private void OnClickWash(GameObject go)
    {
        NGReqEquipAutoWash msg = new NGReqEquipAutoWash();
        msg.qwEquipId = mEquipId;
        msg.dwWashType = (uint)mWashType;
        // The loop stops at whichever is shorter, the property list or the toggle array, so it
        // never reads past either one.
        for (int i = 0; i < mPropIds.Count && i < propertyToggles.Length; i++)
        {
            if (propertyToggles[i].value)
            {
                msg.vecPropId.Add(mPropIds[i]);
            }
        }
        // If no toggle is checked, the error sound plays and no request is sent.
        if (msg.vecPropId.Count == 0)
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1007);
        ArtifactProxy.SendAutoWash(msg);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(ArtifactAutoWashWnd.NAME);
    }

    public void ShowResult()
    {
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        // If the proxy, its dictionary or this equip is missing, the result label is left
        // unchanged.
        if (proxy == null || proxy.HeroArtifactDic == null || !proxy.HeroArtifactDic.ContainsKey(mEquipId))
        {
            return;
        }
        ArtifactProxy.EquipBase equip = proxy.HeroArtifactDic[mEquipId];
        int saved = 0;
        // The label counts the batches marked saveBl against all returned batches. For example, 5
        // batches with 2 saved shows "2/5", and an empty list shows "0/0".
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
        // The coin labels keep their old text when the player proxy or its base info is not there.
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
