/*
 * Runs the 3D camp-through card scene. LoadRes loads card prefabs, effects and the role model
 * asynchronously. It then fills the card slots and gives each its own set of effects, and shows
 * the state once the server info has arrived too. Animation runs in a loop: back, then move, then
 * end idle. Coroutines wait for the longest returned clip length between steps. ShowTurnCardAnim
 * flips the drawn cards, totals the rewards and decides whether the level ends. _OpenCardAnimEnd
 * shows the result and moves campThroughInfo to the next tollgate or back to the first.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CampThroughSceneComp : MonoBehaviour
{
/// <summary>
/// Cards are addressed by a record's pos - 1, and only the first CARD_COUNT entries are used.
/// </summary>
public List<CampThroughCardItemComp> allCardItems;
public GameObject mainRoleAttach;
/// <summary>
/// Filled by LoadRes and cloned by CampThroughCardItemComp.SetCardType. ResetCards must not run
/// before loading, or the slots get no card.
/// </summary>
public GameObject guoGongCard;
public GameObject markSrcCard;
private GameObject mainRoleModel;
private GameObject allCardFrontIdleEffect;
private GameObject cardIdleBgEffect;
private GameObject cardFlyEffect;
private GameObject cardOpenEffect;
private GameObject cardFrontEffect;
public GameObject cloneMainRoleModel;
private GameObject cloneMainRoleEffect;
/// <summary>
/// isResLoad turns true inside the load callback. If isCampThroughInfoBack is already set by then,
/// the callback calls ShowCampThrough itself.
/// </summary>
public bool isResLoad;
public bool isCampThroughInfoBack;
public static int CARD_COUNT = 10;
/// <summary>
/// A level ends once the stored record list reaches this many cards without a pass.
/// </summary>
private static int OPEN_CARD_COUNT = 5;

public void LoadRes()
{
this.isResLoad = false;
List<string> keys = new List<string>
{
"SG_Env_card01",
"SG_Env_card02",
"CampSceneEffect303",
"CampSceneEffect304",
"CampSceneEffect305",
"CampSceneEffect306",
"CampSceneEffect307",
"Model5006"
};
Game.GetResourceManager().LoadResListByKeys(keys, delegate(Dictionary<string, UnityEngine.Object> objDic, object userData)
{
if (objDic.ContainsKey("SG_Env_card01"))
{
this.guoGongCard = (objDic["SG_Env_card01"] as GameObject);
}
if (objDic.ContainsKey("SG_Env_card02"))
{
this.markSrcCard = (objDic["SG_Env_card02"] as GameObject);
}
if (objDic.ContainsKey("Model5006"))
{
this.mainRoleModel = (objDic["Model5006"] as GameObject);
}
if (objDic.ContainsKey("CampSceneEffect303"))
{
this.allCardFrontIdleEffect = (objDic["CampSceneEffect303"] as GameObject);
}
if (objDic.ContainsKey("CampSceneEffect304"))
{
this.cardIdleBgEffect = (objDic["CampSceneEffect304"] as GameObject);
}
if (objDic.ContainsKey("CampSceneEffect305"))
{
this.cardFlyEffect = (objDic["CampSceneEffect305"] as GameObject);
}
if (objDic.ContainsKey("CampSceneEffect306"))
{
this.cardOpenEffect = (objDic["CampSceneEffect306"] as GameObject);
}
if (objDic.ContainsKey("CampSceneEffect307"))
{
this.cardFrontEffect = (objDic["CampSceneEffect307"] as GameObject);
}
// The prefab fields are assigned just above, so ResetCards can now spawn GUOGONG cards in every
// slot.
this.isResLoad = true;
this.ResetCards();
this.cloneMainRoleModel = (UnityEngine.Object.Instantiate(this.mainRoleModel) as GameObject);
this.cloneMainRoleModel.transform.parent = this.mainRoleAttach.transform;
this.cloneMainRoleModel.transform.localPosition = Vector3.zero;
this.cloneMainRoleModel.transform.localScale = Vector3.one;
// This role effect stays hidden until PlayMainRoleEndIdle turns it on.
this.cloneMainRoleEffect = (UnityEngine.Object.Instantiate(this.allCardFrontIdleEffect) as GameObject);
this.cloneMainRoleEffect.transform.parent = this.mainRoleAttach.transform;
this.cloneMainRoleEffect.transform.position = Vector3.zero;
this.cloneMainRoleEffect.transform.localScale = Vector3.one;
this.cloneMainRoleEffect.SetActive(false);
// Each slot gets its own clone of each of the four effects, all starting inactive. Later methods
// only switch them on and off.
for (int i = 0; i < CampThroughSceneComp.CARD_COUNT; i++)
{
if (i < this.allCardItems.Count)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[i];
campThroughCardItemComp.cardFrontEffect = (UnityEngine.Object.Instantiate(this.cardFrontEffect) as GameObject);
campThroughCardItemComp.cardFrontEffect.transform.parent = campThroughCardItemComp.transform;
campThroughCardItemComp.cardFrontEffect.transform.localPosition = Vector3.zero;
campThroughCardItemComp.cardFrontEffect.transform.localScale = Vector3.one;
campThroughCardItemComp.cardFrontEffect.SetActive(false);
campThroughCardItemComp.cardBGEffect = (UnityEngine.Object.Instantiate(this.cardIdleBgEffect) as GameObject);
campThroughCardItemComp.cardBGEffect.transform.parent = campThroughCardItemComp.transform;
campThroughCardItemComp.cardBGEffect.transform.localPosition = Vector3.zero;
campThroughCardItemComp.cardBGEffect.transform.localScale = Vector3.one;
campThroughCardItemComp.cardBGEffect.SetActive(false);
campThroughCardItemComp.cardFlyEffect = (UnityEngine.Object.Instantiate(this.cardFlyEffect) as GameObject);
campThroughCardItemComp.cardFlyEffect.transform.parent = campThroughCardItemComp.transform;
campThroughCardItemComp.cardFlyEffect.transform.localPosition = Vector3.zero;
campThroughCardItemComp.cardFlyEffect.transform.localScale = Vector3.one;
campThroughCardItemComp.cardFlyEffect.SetActive(false);
campThroughCardItemComp.cardOpenEffect = (UnityEngine.Object.Instantiate(this.cardOpenEffect) as GameObject);
campThroughCardItemComp.cardOpenEffect.transform.parent = campThroughCardItemComp.transform;
campThroughCardItemComp.cardOpenEffect.transform.localPosition = Vector3.zero;
campThroughCardItemComp.cardOpenEffect.transform.localScale = Vector3.one;
campThroughCardItemComp.cardOpenEffect.SetActive(false);
}
}
if (this.isCampThroughInfoBack)
{
this.ShowCampThrough();
}
}, null);
}

/// <summary>
/// Binds each slot, which runs its Init, and puts a face-down GUOGONG card in it. It is used after
/// loading and again after each level result.
/// </summary>
private void ResetCards()
{
for (int i = 0; i < CampThroughSceneComp.CARD_COUNT; i++)
{
if (i < this.allCardItems.Count)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[i];
campThroughCardItemComp.SetCampThroughSceneComp(this, i);
campThroughCardItemComp.SetCardType(CampThroughCardItemComp.CardType.GUOGONG, false);
}
}
}

/// <summary>
/// Draws the current server state through the window mediator. Nothing happens if the mediator is
/// absent.
/// </summary>
public void ShowCampThrough()
{
CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
NGAckCampThroughInfo campThroughInfo = campThroughProxy.campThroughInfo;
NewCampThroughWnd newCampThroughWnd = Facade.Instance.RetrieveMediator(NewCampThroughWnd.NAME) as NewCampThroughWnd;
if (newCampThroughWnd != null)
{
newCampThroughWnd.ShowCampThrough(this);
if (campThroughInfo != null)
{
CampThrough campThrough = DBStore.instance.getCampThrough((int)campThroughInfo.curTollgateID);
// A fresh run has no records, is at tollgate 1, and has no start key (OnClickRewardBtn writes it
// on start). Only then do the start-idle animations play. Otherwise the cards already drawn are
// shown face up.
if (campThroughInfo.records.Count == 0 && campThroughInfo.curTollgateID == 1u && !PlayerPrefs.HasKey(CampThroughProxy.START_CAMPTHROUGH_KEY))
{
this.PlayCardStarIdle();
this.PlayMainRoleIdle();
}
else
{
foreach (NGTRunalotteryRecord record in campThroughInfo.records)
{
// Positions are 1-based. A pos of 0, or one past the slot list, is skipped.
if (record.pos > 0 && record.pos - 1 < this.allCardItems.Count)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[record.pos - 1];
// A record whose type equals the tollgate's ThroughID is shown as a MARK card. Every other type is
// shown as a GUOGONG card.
if ((long)record.type == campThrough.ThroughID)
{
campThroughCardItemComp.SetCardType(CampThroughCardItemComp.CardType.MARK, true);
}
else
{
campThroughCardItemComp.SetCardType(CampThroughCardItemComp.CardType.GUOGONG, true);
}
}
}
this.PlayCardEndIdle();
this.PlayMainRoleEndIdle();
}
}
}
}

/// <summary>
/// Starts every slot's move clip and waits for the longest one. For lengths 1.2 s and 1.5 s, end
/// idle starts after 1.5 s.
/// </summary>
public void PlayCardMoveAnim()
{
this.cloneMainRoleEffect.SetActive(false);
float maxDuration = 0f;
for (int i = 0; i < CampThroughSceneComp.CARD_COUNT; i++)
{
if (i < this.allCardItems.Count)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[i];
float duration = campThroughCardItemComp.PlayMove();
if (duration > maxDuration)
{
maxDuration = duration;
}
campThroughCardItemComp.cardFrontEffect.SetActive(false);
campThroughCardItemComp.cardBGEffect.SetActive(false);
campThroughCardItemComp.cardFlyEffect.SetActive(true);
campThroughCardItemComp.cardOpenEffect.SetActive(false);
}
}
this.PlayMainRoleMove();
base.StartCoroutine(this._playCardMoveAnimEnd(maxDuration));
}

/// <summary>
/// The end-idle follow-up runs only if the window mediator still exists when the wait ends.
/// </summary>
private IEnumerator _playCardMoveAnimEnd(float delayTime)
{
yield return new WaitForSeconds(delayTime);
NewCampThroughWnd newCampThroughWnd = Facade.Instance.RetrieveMediator(NewCampThroughWnd.NAME) as NewCampThroughWnd;
if (newCampThroughWnd != null)
{
newCampThroughWnd.PlayCardMoveAnimEnd();
this.PlayCardEndIdle();
this.PlayMainRoleEndIdle();
}
}

public void PlayCardEndIdle()
{
for (int i = 0; i < CampThroughSceneComp.CARD_COUNT; i++)
{
if (i < this.allCardItems.Count)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[i];
campThroughCardItemComp.PlayEndIdle();
campThroughCardItemComp.cardFrontEffect.SetActive(false);
campThroughCardItemComp.cardBGEffect.SetActive(false);
campThroughCardItemComp.cardFlyEffect.SetActive(false);
campThroughCardItemComp.cardOpenEffect.SetActive(false);
}
}
}

public void PlayMainRoleEndIdle()
{
Animation roleAnimation = this.cloneMainRoleModel.GetComponentInChildren<Animation>();
if (roleAnimation != null)
{
roleAnimation.CrossFade("Lottery");
}
this.cloneMainRoleEffect.SetActive(true);
}

public void PlayMainRoleMove()
{
Animation roleAnimation = this.cloneMainRoleModel.GetComponentInChildren<Animation>();
if (roleAnimation != null)
{
roleAnimation.CrossFade("LotteryStart");
}
}

public void PlayMainRoleMoveBack()
{
Animation roleAnimation = this.cloneMainRoleModel.GetComponentInChildren<Animation>();
if (roleAnimation != null)
{
roleAnimation.CrossFade("LotteryEnd");
}
}

public void PlayCardStarIdle()
{
for (int i = 0; i < CampThroughSceneComp.CARD_COUNT; i++)
{
if (i < this.allCardItems.Count)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[i];
campThroughCardItemComp.PlayStartIdle();
campThroughCardItemComp.cardFrontEffect.SetActive(false);
campThroughCardItemComp.cardBGEffect.SetActive(false);
campThroughCardItemComp.cardFlyEffect.SetActive(false);
campThroughCardItemComp.cardOpenEffect.SetActive(false);
}
}
}

public void PlayMainRoleIdle()
{
Animation roleAnimation = this.cloneMainRoleModel.GetComponentInChildren<Animation>();
if (roleAnimation != null)
{
roleAnimation.Play("LotteryIdle");
}
}

/// <summary>
/// With justBack true, only the back animation plays. Otherwise, once the longest back clip ends,
/// it chains into PlayCardMoveAnim and then end idle.
/// </summary>
public void PlayCardBack(bool justBack = false)
{
float maxDuration = 0f;
this.cloneMainRoleEffect.SetActive(false);
for (int i = 0; i < CampThroughSceneComp.CARD_COUNT; i++)
{
if (i < this.allCardItems.Count)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[i];
float duration = campThroughCardItemComp.PlayBack();
if (duration > maxDuration)
{
maxDuration = duration;
}
campThroughCardItemComp.cardFrontEffect.SetActive(false);
campThroughCardItemComp.cardBGEffect.SetActive(false);
campThroughCardItemComp.cardFlyEffect.SetActive(true);
campThroughCardItemComp.cardOpenEffect.SetActive(false);
}
}
this.PlayMainRoleMoveBack();
NewCampThroughWnd newCampThroughWnd = Facade.Instance.RetrieveMediator(NewCampThroughWnd.NAME) as NewCampThroughWnd;
newCampThroughWnd.mCampThroughWndComp.titleLabel.gameObject.SetActive(false);
if (!justBack)
{
base.StartCoroutine(this._PlayCardBackEnd(maxDuration));
}
}

public IEnumerator _PlayCardBackEnd(float delayTime)
{
yield return new WaitForSeconds(delayTime);
this.PlayCardMoveAnim();
}

/// <summary>
/// Flips every newly drawn card that lies in range and returns whether the level ends here.
/// rotationTime keeps the last flip's 0.5 s. A single non-matching draw, while fewer than five
/// cards are recorded, shows a flying reward for that record's count.
/// </summary>
public bool ShowTurnCardAnim(NGAckStartCampThrough msg)
{
CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
NGAckCampThroughInfo campThroughInfo = campThroughProxy.campThroughInfo;
CampThrough campThrough = DBStore.instance.getCampThrough((int)msg.tollgateID);
bool isPass = false;
float rotationTime = 0f;
for (int i = 0; i < msg.records.Count; i++)
{
int cardIndex = msg.records[i].pos - 1;
// The range check uses CARD_COUNT, not allCardItems.Count.
if (CampThroughSceneComp.CARD_COUNT > cardIndex && cardIndex >= 0)
{
CampThroughCardItemComp campThroughCardItemComp = this.allCardItems[cardIndex];
campThroughCardItemComp.cardOpenEffect.SetActive(true);
if (campThrough.ThroughID == msg.records[i].type)
{
campThroughCardItemComp.SetCardType(CampThroughCardItemComp.CardType.MARK, true);
rotationTime = campThroughCardItemComp.ShowRotationAnim();
isPass = true;
}
else
{
campThroughCardItemComp.SetCardType(CampThroughCardItemComp.CardType.GUOGONG, true);
rotationTime = campThroughCardItemComp.ShowRotationAnim();
if (msg.records.Count == 1 && campThroughInfo.records.Count < CampThroughSceneComp.OPEN_CARD_COUNT)
{
NewCampThroughWnd newCampThroughWnd = Facade.Instance.RetrieveMediator(NewCampThroughWnd.NAME) as NewCampThroughWnd;
if (newCampThroughWnd.mCampThroughWndComp != null)
{
newCampThroughWnd.mCampThroughWndComp.ShowFlyGetReward(msg.records[i].count);
}
}
}
}
}
int totalGuoGong = 0;
int guoGongID = 0;
// Adds up the counts of stored records that do not match ThroughID, and keeps the last such type
// as the reward id. For counts 3 and 5 with a pass and extraCoinReward 10, the total is 18.
foreach (NGTRunalotteryRecord record in campThroughInfo.records)
{
if ((long)record.type != campThrough.ThroughID)
{
totalGuoGong += record.count;
guoGongID = record.type;
}
}
// If no non-matching record gives a type, the id comes from CampBase 31, parsed as an integer.
if (guoGongID == 0)
{
CampBase campBase = DBStore.instance.getCampBase(31);
if (campBase != null)
{
guoGongID = int.Parse(campBase.Value);
}
}
if (isPass || campThroughProxy.campThroughInfo.records.Count >= CampThroughSceneComp.OPEN_CARD_COUNT)
{
if (isPass)
{
totalGuoGong += (int)msg.extraCoinReward;
}
// The result window opens 0.5 s after the last flip's rotation time, so 1.0 s after a flip.
base.StartCoroutine(this._OpenCardAnimEnd(rotationTime + 0.5f, isPass, totalGuoGong, guoGongID));
return true;
}
return false;
}

/// <summary>
/// After the delay, shows the level result. Its close callback clears the records and resets the
/// cards. A pass with isClearance 2 sets isClearance to 0 and goes back to startThroughID. Any
/// other pass moves to the next tollgate. A miss stays on the same tollgate. All three paths
/// restart the card loop with PlayCardBack(false).
/// </summary>
private IEnumerator _OpenCardAnimEnd(float delayTime, bool isPass, int totalGuoGong, int guoGongID)
{
yield return new WaitForSeconds(delayTime);
CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
NGAckCampThroughInfo campThroughInfo = campThroughProxy.campThroughInfo;
NewCampThroughWnd newCampThroughWnd = Facade.Instance.RetrieveMediator(NewCampThroughWnd.NAME) as NewCampThroughWnd;
newCampThroughWnd.ShowCampThroughOneLevelInfo(isPass, totalGuoGong, guoGongID, new NewCampThroughWndComponent.OneLevelCloseCallBack(delegate()
{
campThroughInfo.records.Clear();
this.ResetCards();
if (isPass)
{
if (campThroughInfo.isClearance == 2)
{
campThroughInfo.isClearance = 0;
campThroughInfo.curTollgateID = (uint)CampThroughProxy.startThroughID;
campThroughInfo.records.Clear();
this.PlayCardBack(false);
}
else
{
campThroughInfo.curTollgateID++;
this.PlayCardBack(false);
}
}
else
{
this.PlayCardBack(false);
}
}));
}
}
