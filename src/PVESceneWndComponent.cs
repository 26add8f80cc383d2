/*
 * Acts as the outside entry point to the stage panel's ChapterSceneWndComponent. It opens the
 * panel for a scene, refreshes it with current data from PVEProxy, forwards guide-driven battle
 * and single-sweep clicks, and spawns one result window per sweep drop message. Init must supply
 * the proxy first, or showing and refreshing do nothing.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class PVESceneWndComponent : MonoBehaviour {

	public GameObject chapterSceneWnd;

	public GameObject chapterSweepWnd;

	private PVEProxy proxy;


	public void Init(PVEProxy proxy)
	{
		this.proxy = proxy;
	}

	public void UpdateChapterSceneWnd()
	{
		if(proxy != null && chapterSceneWnd != null)
		{
			ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
			if(comp.gameObject.activeSelf)
			{
				PVEProxy pProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
				// Reloads the scene by ID so counts changed by battles, sweeps or resets show up;
				// ShowSceneWnd already runs InitSweepCount and UpdateExp, so the next two calls
				// repeat that work.
				comp.mSceneInfo = pProxy.GetSceneBySceneID(comp.mSceneInfo.scene.ID);
				comp.ShowSceneWnd(comp.mSceneInfo);
				comp.InitSweepCount();
				comp.UpdateExp();
			}
		}
	}

	public void ClickBattleBtn(int index)
	{
		ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
		if(comp != null)
		{
			comp.OnClickBattleBtnGuide(index);
		}

	}

	public void OnClickOneSweepBtn()
	{
		ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
		if(comp != null)
		{
			// Passing null is harmless because the handler ignores its argument.
			comp.OnClickOneSweepBtn(null);
		}
	}

	public void ShowPVEChapterScenes(PVEProxy.ChapterScene sceneInfo)
	{
		if(proxy != null)
		{
			if(chapterSceneWnd != null)
			{
				ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
				if(comp != null)
				{
					chapterSceneWnd.SetActive(true);
					comp.ShowSceneWnd(sceneInfo);
				}
			}
		}
	}

	public void ShowPVESweep(NGAckPVESweepDrop msg)
	{
		// No window is created for an empty drop list.
		if(msg.dropList.Count > 0 && chapterSweepWnd != null)
		{
			// Each message gets a new copy of the template, placed beside the stage panel and
			// handed that panel's component.
			GameObject go = Instantiate(chapterSweepWnd);
			go.transform.parent = chapterSceneWnd.transform.parent;
			go.transform.localScale = Vector3.one;
			PVESweepDropWndComponent comp = go.GetComponent<PVESweepDropWndComponent>();
			ChapterSceneWndComponent cpt = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
			if(comp != null)
			{
				go.SetActive(true);
				comp.ShowDrops(msg.dropList, cpt);
			}
		}
	}
}
