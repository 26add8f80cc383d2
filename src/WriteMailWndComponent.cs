/*
 * Compose popup for sending a mail to one receiver given by numeric ID. Send checks that the
 * receiver, theme and content labels are all non-empty. It then builds an NGReqSendMail with that
 * single receiver, passes it to the mail proxy and hides the popup. Cancel and close only hide it.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class WriteMailWndComponent : MonoBehaviour {



	public UIButton closeBtn;

	public UIButton cancleBtn;

	public UIButton sendBtn;

	public UILabel receiver;

	public UILabel theme;

	public UILabel content;

    public UIToggle nametog;

    public UIToggle accounttog;

	// Use this for initialization
	void Start () 
    {

        UIEventListener.Get(cancleBtn.gameObject).onClick += OnClickCancleBtn;
        UIEventListener.Get(sendBtn.gameObject).onClick += OnClickSendBtn;
        UIEventListener.Get(closeBtn.gameObject).onClick += OnClickCloseBtn;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Writes the ID as decimal digits, which is the form OnClickSendBtn later parses back with
    /// ulong.Parse.
    /// </summary>
    public void ShowWithID(ulong recveID)
    {
        receiver.text = recveID.ToString();
    }

   

    public void OnClickCancleBtn(GameObject obj)
    {
        Debug.Log("OnClickCancleBtn...");

        NGUITools.SetActive(gameObject, false);

    }

    public void OnClickSendBtn(GameObject obj)
    {
        Debug.Log("OnClickSendBtn...");

        // Any empty field stops the send silently, with no message to the player.
        if (receiver.text.Length <= 0)
            return;

        if (theme.text.Length <= 0)
            return;

        if (content.text.Length <= 0)
            return;

        NGReqSendMail mail = new NGReqSendMail();
        mail.title = theme.text;

        mail.detail = content.text;
        

        // Expects the receiver label to hold only decimal digits that fit in a ulong, as
        // ShowWithID writes them.
        ulong rcver = ulong.Parse(receiver.text);
        mail.recversID.Add(rcver);

        MailProxy proxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;

        proxy.SendReqSendMail(mail);

        NGUITools.SetActive(gameObject, false);
    }

    public void OnClickCloseBtn(GameObject obj)
    {
        Debug.Log("OnClickCloseBtn...");
        NGUITools.SetActive(gameObject, false);

    }
}
