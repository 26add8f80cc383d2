/*
 * Animates one lottery box: a shadow appears shortly after start, and ShowBoxOpen swaps the closed
 * box for the open one and reveals a reward icon above it. A clicked box squashes briefly, then
 * opens with a scale tween on the icon followed by a light. An unclicked box opens after a
 * half-second delay without the light. The owner's name label is filled by ShowName but hidden,
 * and is shown on opening only for team rewards.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using SanGuo;
using SanGuo.DB;

public class BattleLotteryItemBoxComponent : MonoBehaviour
{
    public GameObject box;
    public GameObject light;
    public GameObject shadow;
    public GameObject boxOpen;   //开了的宝箱

    private GameObject nameObj;
    private GameObject showIcon;
    /// <summary>
    /// Kept for ShowBoxOpenAnim, which runs as a tween callback and takes no arguments; the delayed
    /// path uses the parameter directly.
    /// </summary>
    private bool isFromTeam = false;

    private void Start()
    {
        StartCoroutine(ShowShadow());
    }

    IEnumerator ShowShadow()
    {
        yield return new WaitForSeconds(0.2f);
        shadow.SetActive(true);
    }

    public void ShowName(string name, bool isMyself)
    {
        // Looks up the child named "name"; the label is filled and coloured, then hidden until a
        // box opens for team rewards.
        UILabel nameLabel = gameObject.transform.Find("name").gameObject.GetComponent<UILabel>();
        if (nameLabel != null && name != null)
        {
            if (isMyself)
            {
                nameLabel.color = new Color32(43, 225, 200, 255);
                nameLabel.effectStyle = UILabel.Effect.Outline;
            }
            else
            {
                nameLabel.color = new Color32(107, 68, 19, 255);
                nameLabel.effectStyle = UILabel.Effect.None;
            }
            nameLabel.text = "[b]" + name;
            nameLabel.gameObject.SetActive(false);
        }
    }

    public void ShowBoxOpen(GameObject icon, bool isOpenByClick, bool isFromTeamPVERewards = false)
    {
        isFromTeam = isFromTeamPVERewards;
        Vector3 iconPos = this.gameObject.transform.localPosition;
        // Places the icon 40 units above the box's local position, which assumes the icon shares
        // the box's parent.
        icon.transform.localPosition = new Vector3(iconPos.x, iconPos.y + 40, iconPos.z);
        icon.gameObject.SetActive(false);
        showIcon = icon;
        if (isOpenByClick)
        {
            // Squashes the box vertically to 0.8 over 0.1 s; ShowBoxOpenAnim continues when the
            // tween finishes.
            TweenScale boxTween = box.AddComponent<TweenScale>();
            boxTween.duration = 0.1f;
            boxTween.to = new Vector3(1f, 0.8f, 1f);
            boxTween.enabled = true;
            boxTween.AddOnFinished(ShowBoxOpenAnim);

            icon.gameObject.SetActive(false);
        }
        else
        {
            
            // Unclicked boxes open after 0.5 s without the light. The open box's tween is disabled
            // and its scale set to one, so it shows at rest.
            TimeDelay delay = this.gameObject.AddComponent<TimeDelay>();
            delay.Init(0.5f, () =>
            {
                box.SetActive(false);
                boxOpen.SetActive(true);
                if (isFromTeamPVERewards)
                {
                    transform.Find("name").gameObject.SetActive(true); ;
                }
                light.SetActive(false);
                boxOpen.GetComponent<TweenScale>().enabled = false;
                boxOpen.gameObject.transform.localScale = Vector3.one;
                icon.gameObject.SetActive(true);
            });
            
            
        }
    }

    private void ShowBoxOpenAnim()
    {
        box.SetActive(false);
        TweenScale boxScaleTween = boxOpen.GetComponent<TweenScale>();
        boxOpen.SetActive(true);
        boxOpen.gameObject.transform.localScale = Vector3.one;
        if (isFromTeam)
        {
            gameObject.transform.Find("name").gameObject.SetActive(true);
        }
        // The icon's scale tween triggers ShowLight when it ends.
        TweenScale iconTween  = showIcon.AddComponent<TweenScale>();
        iconTween.duration = 0.2f;
        iconTween.enabled = true;
        iconTween.AddOnFinished(ShowLight);
        showIcon.SetActive(true);

    }

    private void ShowLight()
    {
        light.SetActive(true);
    }
}
