/*
 * One attribute line of the quench screen (UI_EquipQuench.quenchItems). SetQuenchItem shows the
 * property, its value against the top value, the percentage and, after a re-roll, its gain. A line
 * without a property is a closed slot and shows what opening it costs (locksum). A critical line
 * shows its effect after delay seconds and then hands the slot back to the owner (QuenchCrit),
 * which re-enables the quench button once no line is critical.
 */
using System.Collections;
using UnityEngine;

public class UI_EquipQuenchItem : MonoBehaviour
{
    public UILabel propertyLabel;
    public UILabel valueLabel;
    public UILabel percentLabel;
    public UILabel addPercentLabel;
    public UILabel lockLabel;
    public UISprite lockSprite;
    public GameObject critEffect;

    public EquipQuenchItemData data;
    private UI_EquipQuench mOwner;

    public void SetQuenchItem(EquipQuenchItemData itemData, bool crit, UI_EquipQuench owner, float delay, bool refresh)
    {
        data = itemData;
        mOwner = owner;
        bool open = !string.IsNullOrEmpty(itemData.propertyName);

        if (propertyLabel != null)
            propertyLabel.text = open ? string.Format("[b]{0}", itemData.propertyName) : string.Empty;
        if (valueLabel != null)
            valueLabel.text = open ? string.Format("[b]{0}/{1}", itemData.propertValue, itemData.maxPropertValue) : string.Empty;
        if (percentLabel != null)
            percentLabel.text = open ? string.Format("[b]{0}%", itemData.percent) : string.Empty;
        if (addPercentLabel != null)
        {
            addPercentLabel.gameObject.SetActive(open && itemData.addPercent != 0);
            addPercentLabel.text = itemData.addPercent > 0
                ? string.Format("[b][6cff00]+{0}%[-]", itemData.addPercent)
                : string.Format("[b][ff4646]{0}%[-]", itemData.addPercent);
        }
        if (lockLabel != null)
            lockLabel.text = open ? string.Empty : string.Format("[b]{0}", itemData.locksum);
        if (lockSprite != null)
            lockSprite.gameObject.SetActive(!open || itemData.locksp);
        if (critEffect != null)
            critEffect.SetActive(false);

        StopAllCoroutines();
        if (crit && refresh)
        {
            StartCoroutine(ShowCrit(delay));
        }
    }

    private IEnumerator ShowCrit(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (critEffect != null)
            critEffect.SetActive(true);
        if (mOwner != null)
            mOwner.QuenchCrit(data.pos);
    }
}
