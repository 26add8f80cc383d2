/*
 * Selection over the region models of the PVE world map (MajorDoorplate.m_modelTransforms): the
 * pointer entering a region by name selects that model when its MajorShowSelectedEx is enabled;
 * leaving clears the selection.
 */
using UnityEngine;

public class MajorSelectObjectEx : MonoBehaviour
{
    private MajorDoorplate mDoorplate;
    private MajorShowSelectedEx mSelected;

    public MajorShowSelectedEx Selected
    {
        get { return mSelected; }
    }

    public void Init(MajorDoorplate doorplate)
    {
        mDoorplate = doorplate;
        mSelected = null;
    }

    public void CheckMouseEnter(string name)
    {
        CheckMouseExit();
        if (mDoorplate == null || mDoorplate.m_modelTransforms == null)
        {
            return;
        }
        for (int i = 0; i < mDoorplate.m_modelTransforms.Length; i++)
        {
            Transform model = mDoorplate.m_modelTransforms[i];
            if (model == null || model.name != name)
            {
                continue;
            }
            MajorShowSelectedEx show = model.GetComponent<MajorShowSelectedEx>();
            if (show != null && show.enabled)
            {
                show.selected = true;
                mSelected = show;
            }
            return;
        }
    }

    public void CheckMouseExit()
    {
        if (mSelected != null)
        {
            mSelected.selected = false;
            mSelected = null;
        }
    }
}
