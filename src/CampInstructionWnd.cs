/*
 * Shows the rule text for a camp system. OnOpen takes the CampSys passed as transData, wires the
 * close button and hands the matching Rules record to CampInstructionWndComp. While the static
 * isFirstOpen is set, closing is refused and the close collider is kept disabled. Otherwise
 * closing also restores the card view of an open NewCampThroughWnd when the rules were for
 * CampThrought.
 */
using SanGuo.DB;
using UnityEngine;

public class CampInstructionWnd : BaseWnd
{
    public static string NAME = "CampInstructionWnd";
    public static bool isFirstOpen = false;
    private CampInstructionWndComp mCampInstructionWndComp;
    private CampSys sys = CampSys.CampTurntable;
    public CampInstructionWnd() : base(NAME)
    {
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mCampInstructionWndComp = WndRootGameobject.GetComponent<CampInstructionWndComp>();
        if(mCampInstructionWndComp != null)
        {
            UIEventListener.Get(mCampInstructionWndComp.m_close).onClick = close;
			sys = (CampSys)transData;
            mCampInstructionWndComp.ShowRuleDescription(SanGuo.DB.DBStore.instance.getRules((int)sys));
        }
    }
    private void close(GameObject go)
    {
		if(isFirstOpen)
		{
			mCampInstructionWndComp.m_close.GetComponent<BoxCollider>().enabled = false;
			return;
		}
		else
		{
			mCampInstructionWndComp.m_close.GetComponent<BoxCollider>().enabled = true;
		}
        Game.GetAudioManager().PlayUIAudio(AudioConst.SystemSoundNarrow);
        Game.GetUIManager().CloseWnd(NAME);
        Resources.UnloadUnusedAssets();
		
		if(sys == CampSys.CampThrought)
		{
			BaseWnd wnd = BaseWnd.GetWndByName(NewCampThroughWnd.NAME);
			if(wnd != null && wnd.IsOpen())
			{
				wnd.WndRootGameobject.GetComponent<NewCampThroughWndComponent>().cardWnd.SetActive(true);
			}
		}
    }  
}
