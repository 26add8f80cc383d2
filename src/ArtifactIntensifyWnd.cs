/*
 * The strengthen panel of the artifact window (UI_ArtifactWnd): shows the artifact's strengthen
 * level and the cost of the next level (the ArtifactStrengthen row of its type at that level), and
 * sends the strengthen request.
 */
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class ArtifactIntensifyWnd : MonoBehaviour
{
    public UILabel levelLabel;
    public GameObject costIconPar;
    public UILabel costLabel;
    public GameObject intensifyBtn;

    private ArtifactProxy.EquipBase mEquipBase;
    private int mHeroID;

    public void SetIntensifyData(ArtifactProxy.EquipBase equipBase, int heroID)
    {
        mEquipBase = equipBase;
        mHeroID = heroID;
        // The click handler is bound even when equipBase is null, so this must run before the
        // first click; OnClickIntensify reads the equip stored just above.
        if (intensifyBtn != null)
            UIEventListener.Get(intensifyBtn).onClick = OnClickIntensify;
        if (equipBase == null || equipBase.ServerEquipInfo == null)
            return;
        // dwStrength is the current level, and the cost shown is for the level after it. At level
        // 3, row 4 of the artifact's StrengthenId is looked up.
        int level = (int)equipBase.ServerEquipInfo.dwStrength;
        if (levelLabel != null)
            levelLabel.text = level.ToString();
        ArtifactStrengthen next = equipBase.Artifact != null
            ? DBStore.instance.getArtifactStrengthenbyTypeAndLevel(equipBase.Artifact.StrengthenId, level + 1)
            : null;
        // When no next row exists (an artifact without config, or a level with no row after it),
        // the button hides and nothing more is shown.
        if (intensifyBtn != null)
            intensifyBtn.SetActive(next != null);
        // Only the first CostResourse entry is shown, as an item icon at depth 10 and its count.
        // With an empty list, the icon and label keep what they showed before.
        if (next != null && next.CostResourse != null && next.CostResourse.Count > 0)
        {
            if (costIconPar != null)
                Game.GetResourceManager().GetIconByKey(costIconPar, next.CostResourse[0].id, IconType.ItemIcon, 10);
            if (costLabel != null)
                costLabel.text = next.CostResourse[0].count.ToString();
        }
    }

    private void OnClickIntensify(GameObject go)
    {
        if (mEquipBase == null)
            return;
        Game.GetAudioManager().PlayUIAudio(1001);
        ArtifactProxy.SendReqEquipStrength(new NGReqEquipStrength { qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId });
    }
}
