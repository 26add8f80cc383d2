/*
 * Runs the camp-through reward panel, which has three modes. Show gives the full panel with a
 * claim button. ShowInfo gives a read-only panel that closes back to the card window.
 * ShowRewardBtn shows only the button. Show and ShowInfo build the description from the
 * comma-separated language keys in rule 305. ShowRewardItems builds one row per through ID for the
 * player's level and gathers icon positions for a fly-to-bag effect. The button handler branches
 * on isGetReward: one path requests the clearance reward, the other starts a new run and marks it
 * started in PlayerPrefs.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CampThroughRewardComponent : MonoBehaviour
{
/// <summary>
/// Chooses the OnClickRewardBtn branch. Show and ShowInfo reset it to false.
/// </summary>
private bool isGetReward;
private NewCampThroughWndComponent mNewCampThroughWndComp;
public UILabel descConentLabel;
public GameObject rewardAttachObj;
public UIButton rewardButton;
public UISprite bgSprite;
public GameObject mainObj;
public GameObject rewardItemObj;

private void Start()
{
}

/// <summary>
/// When getRewardBack is true, ShowRewardItems also sends the collect notification and hides this
/// panel right after building the rows.
/// </summary>
public void Show(NewCampThroughWndComponent comp, NGAckCampThroughInfo msg, bool getRewardBack = false)
{
this.mainObj.SetActive(true);
this.mNewCampThroughWndComp = comp;
this.isGetReward = false;
if (this.descConentLabel != null)
{
Rules rules = DBStore.instance.getRules(305);
// Each key is translated and followed by a newline, so "a,b" becomes text(a)\ntext(b)\n. The
// joined text then goes through GetLanguageByKey once more.
string[] descKeys = rules.Des.Split(new char[]
{
','
});
string description = string.Empty;
for (int i = 0; i < descKeys.Length; i++)
{
description = description + Game.GetLanguageByKey(descKeys[i]) + "\n";
}
this.descConentLabel.text = Game.GetLanguageByKey(description);
}
this.rewardButton.gameObject.SetActive(true);
if (this.bgSprite != null)
{
// Removes the background handler that ShowInfo may have set, so a background click in this mode
// does not reopen the card window.
UIEventListener.Get(this.bgSprite.gameObject).onClick = null;
}
UIEventListener.Get(this.rewardButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickRewardBtn);
this.ShowRewardItems(getRewardBack);
}

/// <summary>
/// Button-only mode: the component is active but mainObj is hidden. It also sets the instruction
/// window's first-open flag, which the start path clears again.
/// </summary>
public void ShowRewardBtn(NewCampThroughWndComponent comp)
{
CampInstructionWnd.isFirstOpen = true;
this.mNewCampThroughWndComp = comp;
base.gameObject.SetActive(true);
this.mainObj.SetActive(false);
this.rewardButton.gameObject.SetActive(true);
UIEventListener.Get(this.rewardButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickRewardBtn);
}

/// <summary>
/// Read-only mode: rows are built without sending any notification, and the button is hidden.
/// </summary>
public void ShowInfo(NewCampThroughWndComponent comp, NGAckCampThroughInfo msg)
{
this.mainObj.SetActive(true);
this.mNewCampThroughWndComp = comp;
this.isGetReward = false;
if (this.descConentLabel != null)
{
Rules rules = DBStore.instance.getRules(305);
string[] descKeys = rules.Des.Split(new char[]
{
','
});
string description = string.Empty;
for (int i = 0; i < descKeys.Length; i++)
{
description = description + Game.GetLanguageByKey(descKeys[i]) + "\n";
}
this.descConentLabel.text = Game.GetLanguageByKey(description);
}
this.ShowRewardItems(false);
this.rewardButton.gameObject.SetActive(false);
if (this.bgSprite != null)
{
// The lambda captures the comp parameter, so a background click shows that window's cardWnd and
// hides this panel.
UIEventListener.Get(this.bgSprite.gameObject).onClick = delegate(GameObject go)
{
comp.cardWnd.gameObject.SetActive(true);
base.gameObject.SetActive(false);
};
}
}

/// <summary>
/// Set as the playEndCallBack of the collect animation, so the camp-through view is redrawn once
/// the items have flown to the bag.
/// </summary>
public void CollectBack()
{
CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
this.mNewCampThroughWndComp.ShowCampThrough(true, null);
}

/// <summary>
/// Rebuilds the reward rows. When getRewardBack is set, it also sends the collected items so
/// another component can animate them to the bag.
/// </summary>
private void ShowRewardItems(bool getRewardBack = false)
{
ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
itemCoinCollect.useItemPos = true;
itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.LEFT;
itemCoinCollect.playItemScale = false;
itemCoinCollect.playEndCallBack = new ErrorCodeWnd.ItemCoinCollect.PlayEndCallBack(this.CollectBack);
PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
int level = playerProxy.level;
// Goes backwards over the children and keeps the rewardItemObj template so it can be cloned.
// Destroy only takes effect at the end of the frame.
for (int j = this.rewardAttachObj.transform.childCount - 1; j >= 0; j--)
{
Transform child = this.rewardAttachObj.transform.GetChild(j);
if (child != this.rewardItemObj.transform)
{
UnityEngine.Object.Destroy(child.gameObject);
}
}
// The range is inclusive at both ends. Each row reads the table entry for the player's current
// level and that through ID.
for (int i = CampThroughProxy.startThroughID; i <= CampThroughProxy.endThroughID; i++)
{
CampThroughItem campThroughItembyLevelAndThrough = DBStore.instance.getCampThroughItembyLevelAndThrough(level, i);
List<IDCount> itemGet = campThroughItembyLevelAndThrough.ItemGet;
GameObject rewardRow = UnityEngine.Object.Instantiate(this.rewardItemObj) as GameObject;
rewardRow.transform.parent = this.rewardAttachObj.transform;
rewardRow.transform.localScale = Vector3.one;
// Rows are spaced 37 units down, so through 1 sits at y 0 and through 3 at y -74.
rewardRow.transform.localPosition = new Vector3(0f, (float)(-37 * (i - 1)), 0f);
rewardRow.gameObject.SetActive(true);
// Even-numbered throughs hide the row's "Sprite" child, which gives alternating row backgrounds.
if (i % 2 == 0)
{
rewardRow.transform.Find("Sprite").gameObject.SetActive(false);
}
int iconIndex = 0;
using (List<IDCount>.Enumerator enumerator = itemGet.GetEnumerator())
{
while (enumerator.MoveNext())
{
IDCount reward = enumerator.Current;
GameObject iconsRoot = rewardRow.transform.Find("Icons").gameObject;
UILabel titleLabel = rewardRow.transform.Find("title").gameObject.GetComponent<UILabel>();
// The title is rewritten for each reward, always with the same through number i.
titleLabel.text = Game.GetLanguageByKeyValue("CampThroughUI00000019", new object[]
{
i
});
GameObject rewardIcon = Game.GetResourceManager().GetIconByKey(null, reward.id, IconType.ItemIcon, 10, IconSize.Fine);
rewardIcon.GetComponent<UIIconManager>().SetIconCount(reward.count);
// The quantity label sits inside an icon scaled to 0.25, so it is moved 330 units left and scaled
// by 4 to show at a readable size.
rewardIcon.GetComponent<UIIconManager>().quantity.transform.localPosition = new Vector3(-330f, 0f, 0f);
rewardIcon.GetComponent<UIIconManager>().quantity.text = string.Format("[b]{0}x[-]", reward.count);
rewardIcon.GetComponent<UIIconManager>().quantity.transform.localScale = new Vector3(4f, 4f, 4f);
rewardIcon.GetComponent<UIIconManager>().ActiveIconName(false);
rewardIcon.transform.parent = iconsRoot.transform;
rewardIcon.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
// Icons run leftwards: the first at x 0, the second at x -150, and so on.
rewardIcon.transform.localPosition = new Vector3((float)(iconIndex * -150), 0f, 0f);
rewardIcon.name = reward.id.ToString();
ErrorCodeWnd.ItemCoinCollectInfo itemCoinCollectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
itemCoinCollectInfo.type = 0;
itemCoinCollectInfo.tid = (uint)reward.id;
itemCoinCollectInfo.count = reward.count;
// The world position is read after parenting and placement, so it is where that item's fly effect
// will start.
itemCoinCollectInfo.pos = rewardIcon.transform.position;
itemCoinCollect.collects.Add(itemCoinCollectInfo);
iconIndex++;
}
}
}
if (getRewardBack)
{
Facade.Instance.SendNotification(NotifyID.MAINPLCOLLECT_REFRESH, itemCoinCollect, null);
base.gameObject.SetActive(false);
}
}

/// <summary>
/// The icon's GameObject name holds the item id set in ShowRewardItems. TryParse leaves 0 for a
/// non-numeric name, so that case and non-positive ids open no tip.
/// </summary>
public void OnClickRewardIcon(GameObject go)
{
int itemId = 0;
int.TryParse(go.name, out itemId);
if (itemId > 0)
{
VIPProxy vIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
if (vIPProxy != null)
{
vIPProxy.OpenTipById(itemId);
}
}
}

public void OnClickRewardBtn(GameObject go)
{
PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
if (this.isGetReward)
{
// Clearing the key lets CampThroughSceneComp.ShowCampThrough treat the next visit as fresh once
// the record list is also empty at tollgate 1.
PlayerPrefs.DeleteKey(CampThroughProxy.START_CAMPTHROUGH_KEY);
CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
campThroughProxy.SendReqGetClearanceReward();
}
else
{
// Start path: hide the panel, close the instruction window and free unused assets. The key is
// written before StartCampThrough, so its mere presence marks a run as begun.
base.gameObject.SetActive(false);
CampInstructionWnd.isFirstOpen = false;
Game.GetUIManager().CloseWnd(CampInstructionWnd.NAME, false);
Resources.UnloadUnusedAssets();
PlayerPrefs.SetInt(CampThroughProxy.START_CAMPTHROUGH_KEY, 0);
this.mNewCampThroughWndComp.StartCampThrough();
}
}
}
