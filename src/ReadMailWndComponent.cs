/*
 * Read-mail popup: ShowReadMail stores the mail and the owning list window. Delete opens a
 * separate confirm window, while reply and close just hide this popup.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;


public class ReadMailWndComponent : MonoBehaviour {


	public UILabel senderName;

	public UILabel theme;

	public UILabel content;

	public UIButton delateBtn;

	public UIButton revertBtn;

	public UIButton closeBtn;

	public GameObject delateWnd;

    public PlayerMailWndComponent playerMailWndComponent;

    public NGTMailEntity mailInfo;

	// Use this for initialization
	void Start () 
    {

        UIEventListener.Get(delateBtn.gameObject).onClick += OnClickDelateBtn;
        UIEventListener.Get(revertBtn.gameObject).onClick += OnClickRevertBtn;
        UIEventListener.Get(closeBtn.gameObject).onClick += OnClickCloseBtn;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only stores references for later handlers. It does not fill the sender, theme or content
    /// labels.
    /// </summary>
    public void ShowReadMail(NGTMailEntity mailInfo, PlayerMailWndComponent playerMailWndComponent)
    {
        this.mailInfo = mailInfo;
        this.playerMailWndComponent = playerMailWndComponent;

        

    }

    public void OnClickDelateBtn(GameObject obj)
    {
        Debug.Log("OnClickDelateBtn...");
        
        // Opens the confirm window on top and leaves this popup active underneath.
        NGUITools.SetActive(delateWnd,true);
    }

    public void OnClickRevertBtn(GameObject obj)
    {
        Debug.Log("OnClickRevertBtn...");

        NGUITools.SetActive(gameObject, false);

    }

    public void OnClickCloseBtn(GameObject obj)
    {
        Debug.Log("OnClickCloseBtn...");
        NGUITools.SetActive(gameObject, false);

    }


}
