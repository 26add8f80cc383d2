/*
 * One row of the mount stat popup (UI_MountProperty). SetMountProperty shows a stat's name with
 * the mount's part and the equipment's part of it. Id -1 is the growth-rate row: its value is in
 * thousandths of a percent (100000 = 100%), shown as a percentage, and its name label keeps the
 * text of the row template.
 */
using UnityEngine;

public class UI_MountInfo : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel mountValueLabel;
    public UILabel equipValueLabel;

    public void SetMountProperty(int propertyID, int mountValue, int equipValue)
    {
        if (propertyID == -1)
        {
            if (mountValueLabel != null)
                mountValueLabel.text = string.Format("[b]{0}%", (mountValue / 1000f).ToString("0.#"));
            if (equipValueLabel != null)
                equipValueLabel.text = string.Empty;
            return;
        }
        if (nameLabel != null)
            nameLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey(CommonDefine.PropertyType(propertyID).name));
        if (mountValueLabel != null)
            mountValueLabel.text = string.Format("[b]{0}", mountValue);
        if (equipValueLabel != null)
            equipValueLabel.text = equipValue != 0 ? string.Format("[b][6cff00]+{0}[-]", equipValue) : string.Empty;
    }
}
