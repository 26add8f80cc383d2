/*
 * Opens a shared tip showing the reward text of cart 1–4, formatted with its RewardNum, at the
 * position stored for that cart.
 */
using UnityEngine;

public class CampGrainTransTip : MonoBehaviour {
    public CampResTip m_tip;

    public Vector3[] m_pos;

    public void Click_c1()
    {
        SeeMore(1);
    }
    public void Click_c2()
    {
        SeeMore(2);
    }
    public void Click_c3()
    {
        SeeMore(3);
    }
    public void Click_c4()
    {
        SeeMore(4);
    }

    void SeeMore(int id)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        m_tip.gameObject.SetActive(true);
        string desc = Game.GetLanguageByKey(string.Format("CampGrainUI000000{0}", 32 + id));
        SanGuo.DB.CampGrain campGrain = (SanGuo.DB.DBStore.instance).getCampGrain(id);
        m_tip.ShowMsg(string.Format(desc,campGrain.RewardNum));
        // m_pos is indexed by id - 1, so it needs four entries for carts 1–4.
        m_tip.SetPosition(m_pos[id-1]);
    }
}
