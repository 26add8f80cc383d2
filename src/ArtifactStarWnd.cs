/*
 * Drives the star-upgrade panel for one artifact, filled by SetStarData from the equipment's
 * server state and the star table row for the next star. The cost icon, silver label, blessing
 * bar, rate hint and attribute rows are all read from that next-star row. cSum, nSum and maxSum
 * are shared between the refresh code, the iTween callbacks and the send methods, so an animated
 * refresh tweens the blessing bar from the value last shown. The upgrade buttons check level,
 * strength, currency and items in turn before sending an NGReqEquipStar. msgBL allows at most one
 * direct single-upgrade send per SetStarData call.
 */
using System;
using System.Collections.Generic;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;
using Assets.Scripts.View.UI.Hero;

public class ArtifactStarWnd : MonoBehaviour
{
    /// <summary>
    /// Star sprites, filled left to right by ShowStar.
    /// </summary>
    public UISprite[] starS;
    /// <summary>
    /// Holds the cost item icon and its "Num" count label.
    /// </summary>
    public GameObject iconPar1;
    public GameObject iconPar2;
    /// <summary>
    /// Silver cost label, red when the player cannot pay it.
    /// </summary>
    public UILabel consume;

    /// <summary>
    /// Blessing progress bar; its value is blessing divided by the table maximum.
    /// </summary>
    public UISlider percentSpr;
    public UILabel percentLab;
    public UILabel prompt;
    public UILabel success;

    public GameObject starBtn;
    public GameObject autoStarBtn;

    public GameObject blessObj;

    private ArtifactProxy.EquipBase mEquipBase = null;
    /// <summary>
    /// Cost icon instance, passed back to GetIconByKey on every refresh.
    /// </summary>
    private GameObject go = null;
    private GameObject go1 = null;

    public GameObject[] openStar;

    private bool bl = false;
    /// <summary>
    /// Blessing value currently shown in the bar; each tween starts from here.
    /// </summary>
    private int cSum = 0;
    /// <summary>
    /// Latest blessing value passed to ShowStarBenediction.
    /// </summary>
    private int nSum = 0;
    /// <summary>
    /// Blessing cap of the next-star row; 0 means the bar shows full.
    /// </summary>
    private int maxSum = 0;
    /// <summary>
    /// Upgrade mode sent as dwStarType: 1 charges CostItem, any other value charges CostItem2.
    /// MSGIcon can reset it to 0 from a parent object's name.
    /// </summary>
    private int type = 2;
    /// <summary>
    /// Set when a direct single-upgrade request is sent and cleared by SetStarData, so repeated
    /// clicks send at most one direct request per refresh.
    /// </summary>
    private bool msgBL = false;
    private Transform valuePar;
    /// <summary>
    /// The four attribute rows under ValuePar, rebuilt by ShowEquipStarProperty.
    /// </summary>
    private List<Transform> values = new List<Transform>();

    void Start()
    {
        UIEventListener.Get(starBtn).onClick = MSGUpgradeStar;
        UIEventListener.Get(autoStarBtn).onClick = MSGAutoUpgradeStar;
    }

    void Update()
    {
    }

    /// <summary>
    /// Entry point for a refresh. mEquipBase must be stored first, because every later step reads
    /// it. Passing bl = true animates the blessing bar from its last shown value instead of
    /// snapping to it.
    /// </summary>
    public void SetStarData(ArtifactProxy.EquipBase equipBase,bool bl = false)
    {
        mEquipBase = equipBase;
        ShowStar((int)equipBase.ServerEquipInfo.dwStar);
        ShowItemIcon(equipBase,bl);
        ShowSuccess(type);
        // Clearing the guard lets the next click on the single-upgrade button send a request
        // again.
        msgBL = false;
        ShowEquipStarProperty();
    }

    /// <summary>
    /// With star at or below the sprite count, the first star sprites are lit and the rest are
    /// grey. Above it, every sprite is lit and the first (star - length) use the Star5 sprite. For
    /// example, 5 sprites and star 7 give 2 Star5 sprites followed by 3 plain ones.
    /// </summary>
    private void ShowStar(int star)
    {
        int max = 0;
        if (star > starS.Length)
        {
            max = star - starS.Length;
        }

        if (max != 0)
        {
            for (int i = 0; i < starS.Length; i++)
            {
                starS[i].spriteName = "SG_UI_ACustomsPass_Star";
                starS[i].gameObject.SetActive(true);

                if (i < max)
                {
                    starS[i].spriteName = "SG_UI_ACustomsPass_Star5";
                }
            }
        }
        else
        {
            for (int i = 0; i < starS.Length; i++)
            {
                if (i < star)
                {
                    starS[i].spriteName = "SG_UI_ACustomsPass_Star";
                }
                else
                {
                    starS[i].spriteName = "SG_UI_ACustomsPass_StarB";
                }
            }
        }
    }

    private void ShowItemIcon(ArtifactProxy.EquipBase info,bool bl)
    {
        PlayerBagProxy mPBProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // Costs and the blessing cap come from the table row for the next star. A null row means
        // no further star exists.
        ArtifactStar artityStar = (DBStore.instance as DBStore).getArtifactStarbyTypeAndStar(info.Artifact.StarId, (int)info.ServerEquipInfo.dwStar + 1);
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (artityStar != null)
        {
            if (artityStar.CostItem2.Count > 0)
            {
                // Passing the old instance lets the resource manager reuse it; it is then
                // reparented and reset under iconPar1.
                go = Game.GetResourceManager().GetIconByKey(go, artityStar.CostItem2[0].id, IconType.ItemIcon, 10, IconSize.Thick);
                go.transform.parent = iconPar1.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                UILabel countLabel = PublicFunction.GetComponentByLocalPath<UILabel>(iconPar1, "Num");
                // Shows owned/required, for example "3/5", which is coloured red because 3 is
                // below 5.
                countLabel.text = string.Format("[b]{0}/{1}", mPBProxy.GetItemCountByID(artityStar.CostItem2[0].id), artityStar.CostItem2[0].count);
                if (mPBProxy.GetItemCountByID(artityStar.CostItem2[0].id) >= artityStar.CostItem2[0].count)
                {
                    countLabel.color = new Color32(89, 65, 49, 255); ;
                }
                else
                {
                    countLabel.color = Color.red;
                }
                iconPar1.gameObject.SetActive(true);
                // Clicking the icon opens the source window for the clicked icon's item id.
                UIEventListener.Get(go).onClick = go=> {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.Button_Click_Below);
                    int id = go.GetComponent<UIIconManager>().tid;
                    ErrorCodeWnd.ItemAndHeroFragGet(id, 0);
                };
            }
            else
            {
                iconPar1.gameObject.SetActive(false);
            }

            if(artityStar.CostResourse.Count > 0)
            {
                // The first resource cost is compared against the player's silver only to pick the
                // label colour.
                if (artityStar.CostResourse[0].count <= player.silver)
                {
                    consume.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    consume.color = Color.red;
                }
                consume.text = string.Format("[b]{0}", artityStar.CostResourse[0].count); 

            }
            else
            {
                consume.color = new Color32(89, 65, 49, 255);
                consume.text = string.Format("[b]{0}", 0);
            }

            ShowStarBenediction(mEquipBase.ServerEquipInfo.dwStarBenediction, bl, artityStar.ArtifactStrengthenBlessMax);
        }
        else
        {
            // No next-star row, so both cost icon parents are hidden and the labels keep their
            // previous text.
            iconPar1.gameObject.SetActive(false);
            iconPar2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A value of exactly 1 enables the button's collider; any other value disables it. The alpha
    /// is applied to the button and its direct child widgets only, and child labels get an outline
    /// only at full alpha.
    /// </summary>
    private void SetStarUpBtnAlpha(float value, GameObject btn)
    {
        if (value == 1)
        {
            btn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            btn.GetComponent<BoxCollider>().enabled = false;
        }
        if (btn.GetComponent<UIWidget>() != null)
        {
            btn.GetComponent<UIWidget>().alpha = value;
        }
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject go = btn.transform.GetChild(i).gameObject;
            if (go.GetComponent<UIWidget>() != null)
            {
                go.GetComponent<UIWidget>().alpha = value;
                if (go.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline8;
                    }
                    else
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }

        }
    }

    /// <summary>
    /// When bl is false the bar snaps to sum and cSum is synced to it. When bl is true a 0.5 s
    /// tween runs from cSum to sum. blessObj is hidden on every path.
    /// </summary>
    private void ShowStarBenediction(int sum,bool bl,int max)
    {
        nSum = sum;
        maxSum = max;

        if (!bl)
        {
            cSum = sum;
            nSum = sum;
            if (max != 0)
            {
                blessObj.SetActive(false);
                // A partial fill shows two decimals, for example 37 of 200 gives "18.50%". Whole
                // multiples such as 0 or 200 of 200 show "0%" or "100%".
                if (sum % max != 0)
                {
                    percentLab.text = string.Format("[b]{0:N2}%", ((float)sum / (float)max) * 100);
                }
                else
                {
                    percentLab.text = string.Format("[b]{0}%", ((float)sum / (float)max) * 100);
                }

                percentSpr.value = (float)sum / (float)max;
                // An empty blessing hides the bar object instead of showing a zero-width fill.
                if (sum == 0)
                {
                    percentSpr.gameObject.SetActive(false);
                }
                else
                {
                    percentSpr.gameObject.SetActive(true);
                }
            }
            else
            {
                // A cap of 0 would divide by zero, so the bar is shown full.
                blessObj.SetActive(false);
                percentLab.text = string.Format("[b]100%");
                percentSpr.value = 1;
                percentSpr.gameObject.SetActive(true);
            }

        }
        else
        {
            if(max != 0)
            {
                blessObj.SetActive(false);
                // Any running tween with this name is stopped first, so two tweens never write the
                // bar at once.
                Component[] cc = gameObject.GetComponents(typeof(iTween));
                if (cc.Length != 0)
                {
                    iTween.StopByName(gameObject, "ShowSuccessEff");
                }
                // iTween calls percentSprEff on each step and then OverPercentSprEff with the
                // target sum, boxed as an object.
                iTween.ValueTo(gameObject, iTween.Hash("name", "ShowSuccessEff",
                          "from", cSum, "to", sum, "time", 0.5f, "onupdate", "percentSprEff", "oncomplete", "OverPercentSprEff", "oncompleteparams", sum));
            }
            else
            {
                blessObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the localized RateShow text of the next-star row, or hides the label when there is no
    /// next star. The argument y is not read.
    /// </summary>
    private void ShowSuccess(int y)
    {
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(iconPar1, "Sprite/Sprite");
        UISprite sp1 = PublicFunction.GetComponentByLocalPath<UISprite>(iconPar2, "Sprite/Sprite");
        ArtifactStar artityStar = (DBStore.instance as DBStore).getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, (int)mEquipBase.ServerEquipInfo.dwStar + 1);

        if (artityStar != null)
        {
            success.text = string.Format("{0}", Game.GetLanguageByKey(artityStar.RateShow));
            success.gameObject.SetActive(true);
        }
        else
        {
            success.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each tween step writes the interpolated blessing into cSum, so a tween started mid-way
    /// continues from the value on screen. For example, vale 45.7 with maxSum 200 gives a value of
    /// 0.2285 and the label "22%" (truncated).
    /// </summary>
    private void percentSprEff(float vale)
    {
        if (maxSum != 0)
        {
            percentSpr.value = vale / maxSum;
            percentLab.text = string.Format("[b]{0}%", (int)((vale / maxSum) * 100));
            cSum = (int)vale;

        }
        else
        {
            percentSpr.value = 1;
            percentLab.text = string.Format("[b]100%");
            cSum = (int)vale;
        }
    }

    private void OverPercentSprEff(object value)
    {
        if (maxSum != 0)
        {
            // The boxed target sum is parsed back to an int and becomes the shown value.
            cSum = int.Parse(value.ToString());
            percentSpr.value = (float)cSum / (float)maxSum;
            percentLab.text = string.Format("[b]{0}%", (int)(((float)cSum / (float)maxSum) * 100));

            // Matches the non-animated path: an empty blessing hides the bar.
            if (cSum == 0)
            {
                percentSpr.gameObject.SetActive(false);
            }
            else
            {
                percentSpr.gameObject.SetActive(true);
            }
        }
        else
        {
            percentSpr.value = 1;
            percentLab.text = string.Format("[b]100%");
            percentSpr.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// TryParse writes 0 when the parent's name is not a number, so a non-numeric name selects the
    /// CostItem2 branch.
    /// </summary>
    private void MSGIcon(GameObject go)
    {
        type = 0;
        int.TryParse(go.transform.parent.name, out type);
        ShowSuccess(type);
    }

    /// <summary>
    /// The checks run in order: system unlock level, then strength against the next row's
    /// requirement, then currency, then the item for the current type. Each failure shows its own
    /// tip, except the currency check, which leaves that to ErrorCodeWnd. A missing next-star row
    /// makes the click do nothing.
    /// </summary>
    private void MSGUpgradeStar(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.Button_Lvup);
        PlayerBagProxy mPBProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        ArtifactStar artityStar = (DBStore.instance as DBStore).getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, (int)mEquipBase.ServerEquipInfo.dwStar + 1);
        if (artityStar == null)
        {
            return;
        }

        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_STAR))
        {
            if (mEquipBase.ServerEquipInfo.dwStrength >= artityStar.RequiredStrengthenLevel)
            {
                if (artityStar.CostResourse.Count == 0 || ErrorCodeWnd.PlayerInfoCoin(artityStar.CostResourse[0].id, artityStar.CostResourse[0].count))
                {
                    if (type == 1)
                    {
                        if (mPBProxy.GetItemCountByID(artityStar.CostItem[0].id) >= artityStar.CostItem[0].count)
                        {
                            // At or above the star threshold read from role base entry 195, type 1
                            // asks for confirmation first. That path does not set msgBL.
                            if (mEquipBase.ServerEquipInfo.dwStar >= int.Parse((DBStore.instance as DBStore).getRoleBase(195).Value))
                            {
                                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00131"), SendUpgradeStar);
                            }
                            else if (!msgBL)
                            {
                                msgBL = true;
                                SendUpgradeStar();
                            }

                        }
                        else
                        {
                            Facade.Instance.SendNotification(WindowNotify.SHOW_QUICK_TIP, Game.GetLanguageByKey("EquipUI000025"));
                        }
                    }
                    else
                    {
                        if (artityStar.CostItem2.Count == 0 || mPBProxy.GetItemCountByID(artityStar.CostItem2[0].id) >= artityStar.CostItem2[0].count)
                        {
                            if (!msgBL)
                            {
                                msgBL = true;
                                // Requests one upgrade of the current star, tagged with the
                                // current type.
                                ArtifactProxy.SendReqEquipStar(new NGReqEquipStar
                                {
                                    qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId,
                                    dwStarType = (uint)type,
                                    dwCurrentStar = mEquipBase.ServerEquipInfo.dwStar

                                });

                                // The bar's start point is set to the current blessing, so the
                                // animated refresh after the reply tweens from what the player
                                // saw.
                                cSum = nSum;
                            }
                        }
                        else
                        {
                            Facade.Instance.SendNotification(WindowNotify.SHOW_QUICK_TIP, Game.GetLanguageByKey("EquipUI000025"));
                        }
                    }
                }
            }
            else
            {
                Facade.Instance.SendNotification(WindowNotify.SHOW_QUICK_TIP, Game.GetLanguageByKey("Artifact00023", artityStar.RequiredStrengthenLevel));
            }

        }
        else
        {
            Facade.Instance.SendNotification(WindowNotify.SHOW_QUICK_TIP, Game.GetLanguageByKey("EquipAdd141001", (DBStore.instance as DBStore).getRoleBase(162).Value));
        }
    }

    /// <summary>
    /// Confirmation callback for the type 1 upgrade. It sends the same request as the direct path
    /// but leaves msgBL unchanged.
    /// </summary>
    private void SendUpgradeStar()
    {
        ArtifactProxy.SendReqEquipStar(new NGReqEquipStar
        {
            qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId,
            dwStarType = (uint)type,
            dwCurrentStar = mEquipBase.ServerEquipInfo.dwStar

        });

        cSum = nSum;
    }

    /// <summary>
    /// Unlike the single upgrade, this skips the level check, and it checks gold through
    /// PlayerInfoCheck. An empty resource list makes the click do nothing. Every successful check
    /// leads to a confirmation dialog.
    /// </summary>
    private void MSGAutoUpgradeStar(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.Button_Lvup);
        PlayerBagProxy mPBProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        ArtifactStar artityStar = (DBStore.instance as DBStore).getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, (int)mEquipBase.ServerEquipInfo.dwStar + 1);
        if (artityStar == null)
        {
            return;
        }

        if (mEquipBase.ServerEquipInfo.dwStrength >= artityStar.RequiredStrengthenLevel)
        {
            if (artityStar.CostResourse.Count > 0 && ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, artityStar.CostResourse[0].count))
            {
                if (type == 1)
                {
                    if (mPBProxy.GetItemCountByID(artityStar.CostItem[0].id) >= artityStar.CostItem[0].count)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00129"), SendAutoUpgradeStar);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(WindowNotify.SHOW_QUICK_TIP, Game.GetLanguageByKey("EquipUI000025"));
                    }

                }
                else
                {
                    if (mPBProxy.GetItemCountByID(artityStar.CostItem2[0].id) >= artityStar.CostItem2[0].count)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00129"), SendAutoUpgradeStar);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(WindowNotify.SHOW_QUICK_TIP, Game.GetLanguageByKey("EquipUI000025"));
                    }
                }
            }
        }
        else
        {
            Facade.Instance.SendNotification(WindowNotify.SHOW_QUICK_TIP, Game.GetLanguageByKey("Artifact00023", artityStar.RequiredStrengthenLevel));
        }



    }

    /// <summary>
    /// Sends star type 3 whatever the current type is, and syncs cSum the same way as the single
    /// upgrade.
    /// </summary>
    private void SendAutoUpgradeStar()
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.Button_Lvup);
        ArtifactProxy.SendReqEquipStar(new NGReqEquipStar
        {
            qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId,
            dwStarType = (uint)3,
            dwCurrentStar = mEquipBase.ServerEquipInfo.dwStar

        });
        cSum = nSum;
    }

    /// <summary>
    /// Compares the artifact's attributes at its current star with those at the next star. The
    /// next-star row here comes from mEquipBase.Star.Star rather than ServerEquipInfo.dwStar.
    /// </summary>
    private void ShowEquipStarProperty()
    {
        valuePar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ValuePar");

        // Exactly four row slots exist, so at most four attributes can be shown.
        values = new List<Transform> {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ValuePar/1"),
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ValuePar/2"),
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ValuePar/3"),
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ValuePar/4")
        };

        ArtifactStar artityStar = (DBStore.instance as DBStore).getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, mEquipBase.Star.Star + 1);
        ShowEquipStarValue(CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactDasisPrpperty(mEquipBase.Artifact, mEquipBase.Strengthen, mEquipBase.Star)), CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactDasisPrpperty(mEquipBase.Artifact, mEquipBase.Strengthen, artityStar)));

    }

    /// <summary>
    /// Rows are filled in the order of the next-star dictionary, with Fight skipped. An attribute
    /// missing from the current values counts as 0. index ends as the number of rows used, and
    /// later slots are hidden.
    /// </summary>
    private void ShowEquipStarValue(Dictionary<CommonDefine.HeroProperty, Int32> ovalue, Dictionary<CommonDefine.HeroProperty, Int32> nvalue)
    {
        int index = 0;

        if (nvalue != null)
        {
            foreach (var property in nvalue)
            {
                if (property.Key != CommonDefine.HeroProperty.Fight)
                {
                    if (ovalue.ContainsKey(property.Key))
                    {
                        ShowEquipStarValueData(property.Key, ovalue[property.Key], nvalue[property.Key], index);
                    }
                    else
                    {
                        ShowEquipStarValueData(property.Key, 0, nvalue[property.Key], index);
                    }
                    index++;
                }
            }
        }


        for (int i = 0; i < values.Count; i++)
        {
            if (i < index)
            {
                values[i].gameObject.SetActive(true);
            }
            else
            {
                values[i].gameObject.SetActive(false);
            }
        }
        // The grid is repositioned after rows are toggled so the visible rows pack together.
        values[0].parent.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Indexes past the four slots are ignored. The label shows the current value, plus the gain
    /// only when the value rises. For example, 120 to 150 shows "120" and "+30", while an equal or
    /// lower new value leaves the gain label empty.
    /// </summary>
    private void ShowEquipStarValueData(CommonDefine.HeroProperty name, Int32 ovalue, Int32 nvalue, Int32 index)
    {
        if (values.Count > index)
        {
            UILabel cName = PublicFunction.GetComponentByLocalPath<UILabel>(values[index].gameObject, "Name");
            UILabel cValue = PublicFunction.GetComponentByLocalPath<UILabel>(values[index].gameObject, "Value");
            UILabel cAddValue = PublicFunction.GetComponentByLocalPath<UILabel>(values[index].gameObject, "AddValue");
            cName.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)name).name);


            cValue.text = string.Format("[b]{0}", ovalue);

            if (nvalue > ovalue)
            {
                cAddValue.text = string.Format("[b]+{0}", (nvalue - ovalue));
            }
            else
            {
                cAddValue.text = string.Empty;
            }

        }



    }
}
