/*
 * Wires the confirm and cancel buttons of a delete-mail dialog, hiding the dialog and, on confirm,
 * the open mail window before requesting deletion of that mail.
 */
using UnityEngine;

public class DelateWndComponent : MonoBehaviour
{
    public UIButton ensureBtn;
    public UIButton cancelBtn;
    public bool isdelate = false;
    public GameObject readMailWnd;

    void Start()
    {
        // Both buttons must be assigned before Start runs.
        UIEventListener.Get(ensureBtn.gameObject).onClick += OnClickEnsureDelateBtn;
        UIEventListener.Get(cancelBtn.gameObject).onClick += OnClickCancelBtn;
    }

    void Update()
    {
    }

    public void OnClickEnsureDelateBtn(GameObject obj)
    {
        isdelate = true;
        NGUITools.SetActive(gameObject, false);
        NGUITools.SetActive(readMailWnd.gameObject, false);
        MailProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
        // The mail id comes from readMailWnd's ReadMailWndComponent, so that component and its
        // mailInfo must be set.
        proxy.SendReqOperateMail(MailProxy.MailOperateType.kDelete,
            readMailWnd.GetComponent<ReadMailWndComponent>().mailInfo.id);
    }

    public void OnClickCancelBtn(GameObject obj)
    {
        isdelate = false;
        // readMailWnd stays open here.
        NGUITools.SetActive(gameObject, false);
    }
}
