/*
 * A small tip panel of the camp screens: ShowMsg puts the text on its label and SetPosition moves
 * the panel to the given local position.
 */
using UnityEngine;

public class CampResTip : MonoBehaviour
{
    public UILabel m_label;

    public void ShowMsg(string msg)
    {
        if (m_label != null)
        {
            m_label.text = msg;
        }
    }

    public void SetPosition(Vector3 pos)
    {
        transform.localPosition = pos;
    }
}
