/*
 * A hero-kind filter button of the hero and embattle windows: type is the kind it filters by (the
 * window casts it to its own kind enum), and the window lights the chosen button and dims the rest
 * through TypeBtnSp (hero window) or EmbattleBtnSp (embattle windows).
 */
using UnityEngine;

public class EmbattleHeroTypeBtn : MonoBehaviour
{
    public int type;

    // Shown while the button is the chosen one.
    public GameObject selected;

    public void TypeBtnSp(bool isSelect)
    {
        SetSelected(isSelect);
    }

    public void EmbattleBtnSp(bool isSelect)
    {
        SetSelected(isSelect);
    }

    private void SetSelected(bool isSelect)
    {
        if (selected != null)
        {
            selected.SetActive(isSelect);
        }
    }
}
