/*
 * Shows a popup for one item: its icon, coloured name and description. The popup opens when the id
 * is found, and clicking the background hides it again.
 */
using UnityEngine;
using SanGuo.DB;
using DB = SanGuo.DB;
public class UI_CompoudItemWnd : MonoBehaviour
{
    public Transform icon;
    public UILabel name;
    public UILabel dise;
    public GameObject bg;

    GameObject obj;
    #region Unity builtin function

    private void Start()
    {
    }

    private void Update()
    {
    }
    #endregion
    public void SetTipData(int tid)
    {
        if (DB.DBStore.instance.getItem(tid) != null)
        {
            Item item = DB.DBStore.instance.getItem(tid);
            // The previous icon object is handed back to GetIconByKey for reuse; an id that is not
            // found leaves the popup unchanged.
            obj = Game.GetResourceManager().GetIconByKey(obj, tid, IconType.ItemIcon, 10, IconSize.Thick);
            obj.transform.parent = icon;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            name.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
            dise.text = Game.GetLanguageByKey(item.ItemDes);
            gameObject.SetActive(true);
            UIEventListener.Get(bg).onClick = MSGCloseTipe;
        }
    }
    void MSGCloseTipe(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
