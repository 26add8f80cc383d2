/*
 * Shows the details of one artifact, whose id is read from VIPProxy.mMainShowId. If
 * ArtifactProxy.AllArtifactDic has that id, the window shows the item's description and the
 * artifact panel. Otherwise it logs a warning, clears the id and count on VIPProxy and closes
 * itself. The close button clears the same two fields, so no stale id is left for the next
 * opening.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using System;
public class HRSceneTipEQWndComponent : MonoBehaviour
{
    /// <summary>
    /// The "Info" child that renders the artifact; it is found before the id is checked.
    /// </summary>
    private ArtifactInheritItemWnd m_itemDetail;
	void Start () 
	{
        InitData();
    }

	
	// Update is called once per frame
	void Update () 
	{
	}
    /// <summary>
    /// 初始化神兵
    /// </summary>
	public void InitData()
    {
        m_itemDetail = PublicFunction.GetComponentByLocalPath<ArtifactInheritItemWnd>(this.gameObject, "Info");
        // The true argument also wires colliders on inactive children to the close handler.
        BoxCollider[] box = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider tmpCollider in box)
        {
            UIEventListener lisener = UIEventListener.Get(tmpCollider.gameObject);
            lisener.onClick = DealClickUIButton;
        }

        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        int itemId = proxy.mMainShowId;
        int shnum = proxy.mMainShowIdNum;
        ArtifactProxy mArtifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        if (mArtifactProxy.AllArtifactDic.ContainsKey(itemId))
        {
            UILabel ArtifactIntro = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Text");
            ArtifactIntro.text = Game.GetLanguageByKey(DBStore.instance.getItem(itemId).ItemDes);
            m_itemDetail.SetArtifact(mArtifactProxy.AllArtifactDic[itemId], 0.75f, false, false, false, 20, 0);
        }
        else
        {
            Debug.LogWarning("未查找到神兵，id = " + itemId);
            // Clears the request before closing, so the missing id is not requested again.
            proxy.mMainShowId = 0;
            proxy.mMainShowIdNum = 0;
            Game.GetUIManager().CloseWnd(PlayerTIPEQWnd.NAME, false);
        }
    }

	private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerTIPEQWnd.NAME, false);
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            proxy.mMainShowId = 0;
            proxy.mMainShowIdNum = 0;
            
        }
    }
}
