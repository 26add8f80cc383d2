/*
 * The artifact tab of the hero screen (HeroSceneWndComponent). Init collects the artifacts the hero
 * wears (ArtifactProxy.HeroArtifactDic entries whose hero id is the hero's) into equipDic, keyed by
 * wear position, and draws one slot per position: the artifact's item id, or empty. Clicking a
 * slot (its label, an object named by its position) opens the hero artifact window on the piece it
 * holds, or the bag's pieces to wear there when it is empty; the fuse
 * button opens the fuse window. RefreshIcon redraws one position, or every slot when none is given.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class UI_HeroArtifactWnd : MonoBehaviour
{
    public UILabel[] slotLabels;
    public GameObject fuseBtn;

    public RecruitHero mInfo;
    public Dictionary<int, ArtifactProxy.EquipBase> equipDic = new Dictionary<int, ArtifactProxy.EquipBase>();

    void Start()
    {
        if (fuseBtn != null)
        {
            UIEventListener.Get(fuseBtn).onClick = MSGOpenArtifactCompoundWnd;
        }
        if (slotLabels != null)
        {
            for (int i = 0; i < slotLabels.Length; i++)
            {
                UIEventListener.Get(slotLabels[i].gameObject).onClick = MSGSlot;
            }
        }
    }

    public void Init(RecruitHero hero)
    {
        mInfo = hero;
        equipDic.Clear();
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        if (hero != null && proxy != null && proxy.HeroArtifactDic != null)
        {
            foreach (ArtifactProxy.EquipBase equip in proxy.HeroArtifactDic.Values)
            {
                if (equip.ServerEquipInfo != null && equip.ServerEquipInfo.dwHeroId == (uint)hero.Uid)
                {
                    equipDic[(int)equip.ServerEquipInfo.dwWearPosition] = equip;
                }
            }
        }
        if (slotLabels == null)
        {
            return;
        }
        for (int i = 0; i < slotLabels.Length; i++)
        {
            RefreshIcon(i + 1);
        }
    }

    public void RefreshIcon()
    {
        if (mInfo != null)
        {
            Init(mInfo);
        }
    }

    public void RefreshIcon(int pos)
    {
        if (mInfo != null)
        {
            ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
            equipDic.Remove(pos);
            if (proxy != null && proxy.HeroArtifactDic != null)
            {
                foreach (ArtifactProxy.EquipBase equip in proxy.HeroArtifactDic.Values)
                {
                    if (equip.ServerEquipInfo != null && equip.ServerEquipInfo.dwHeroId == (uint)mInfo.Uid
                        && equip.ServerEquipInfo.dwWearPosition == (uint)pos)
                    {
                        equipDic[pos] = equip;
                    }
                }
            }
        }
        if (slotLabels == null || pos < 1 || pos > slotLabels.Length || slotLabels[pos - 1] == null)
        {
            return;
        }
        ArtifactProxy.EquipBase worn;
        slotLabels[pos - 1].text = equipDic.TryGetValue(pos, out worn) ? worn.ItemID.ToString() : string.Empty;
    }

    public void MSGOpenArtifactMainWnd(GameObject go)
    {
        if (mInfo == null)
        {
            return;
        }
        int pos = 0;
        int.TryParse(go.name, out pos);
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(HeroArtifactWnd.NAME, true, true, string.Format("{0},{1}", mInfo.Uid, pos));
    }

    /// <summary>
    /// A slot holding a piece opens the hero artifact window on it; an empty slot opens the bag's
    /// pieces to wear there, as the guide opens it.
    /// </summary>
    private void MSGSlot(GameObject go)
    {
        int pos = 0;
        int.TryParse(go.name, out pos);
        if (mInfo == null || equipDic.ContainsKey(pos))
        {
            MSGOpenArtifactMainWnd(go);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", mInfo.Uid, pos, 1, 0), EUILayer.MaxLayer);
    }

    public void MSGOpenArtifactCompoundWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true, true);
    }
}
