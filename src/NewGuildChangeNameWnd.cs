/*
 * Dialog for renaming the guild for a diamond price. Start wires the buttons and binds the input's
 * onChange to OnChange, which updates the length tip and the clear button. ShowChangeName must run
 * before any typing, because it finds the "Empty" clear sprite that OnChange toggles, reads the
 * price, and prefills the current name. MSGSure cleans up the input and rejects empty, shielded or
 * over-long names with an error sound and message. A valid name then goes through a diamond check
 * before the diamond use is recorded and the rename request is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class NewGuildChangeNameWnd : MonoBehaviour {

    private const int AudioClose = 1001;
    private const int AudioError = 1002;
    private const int ShowErrorMsg = 1114117;

	public UIInput name;

	public GameObject cancleBtn;
	public GameObject sureBtn;
	public UILabel pay;
	public UILabel tips;
    private UISprite empty;
    private string rawName;
	private int price;

    // Use this for initialization
    void Start () 
    {
        UIEventListener.Get(cancleBtn).onClick = MSGCancle;
        UIEventListener.Get(sureBtn).onClick = MSGSure;

        if (name != null)
        {
            name.keyboardType = UIInput.KeyboardType.Default;
            // A fresh list replaces any onChange delegates already on the input. The delegate
            // finds OnChange by its method name string, so renaming that method breaks the hook
            // without a compile error.
            List<EventDelegate> followPassiveChange = new List<EventDelegate>();
            name.onChange = followPassiveChange;
            EventDelegate followActive = new EventDelegate();
            followActive.target = this;
            followActive.methodName = "OnChange";
            followPassiveChange.Add(followActive); 
        }

		tips.text = Game.GetLanguageByKey("RoleInformCode0008");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowChangeName(GuildLobbyData data)
    {
        this.gameObject.SetActive(true);
		rawName = data.serverInfo.name;
        // The clear sprite is found here, before the value is assigned below, so that it is
        // already set if that assignment triggers OnChange.
        empty = PublicFunction.GetComponentByLocalPath<UISprite>(name.gameObject, "Empty");
        UIEventListener.Get(empty.gameObject).onClick = MSGInputEmpty;

		string nameLimit = DBStore.instance.getGuildBase(42).Value;
		// The price comes from guild base entry 42; a non-numeric entry leaves it 0.
		int.TryParse(nameLimit, out price);
		pay.text = Game.GetLanguageByKey("IngameUI0038", price);
		name.value = (data.serverInfo.name).Replace ('\u0001', ' ').Trim ();
    }

	void OnChange()
	{
        // The length limit comes from guild base entry 44; if it does not parse, the limit is 0
        // and any non-empty name counts as too long.
        string nameLimit = DBStore.instance.getGuildBase(44).Value;
        int limit=0;
        int.TryParse(nameLimit,out limit);
        int tempLength = name.value.Length;
        // With a limit of 8, a 9-character value turns the tip red with the over-length text, and
        // 8 or fewer restores the normal color and default tip. Length counts UTF-16 characters.
        if (tempLength > limit)
        {
            tips.color = new Color(0.9254902f, 0f, 0f);
            tips.text = Game.GetLanguageByKey("RoleInform0010");
        }
        else
        {
            tips.color = new Color(0.30980393f, 0.22352941f, 0.17254902f);
            tips.text = Game.GetLanguageByKey("RoleInformCode0008");
        }
        // The clear button appears only while the input holds text.
        if (tempLength > 0)
        {
            empty.gameObject.SetActive(true);
        }
        else
        {
            empty.gameObject.SetActive(false);
        }
	}

    void MSGInputEmpty(GameObject go)
    {
        // Selects the field before clearing it, so the user can type again right away.
        UICamera.selectedObject = name.gameObject;
        name.isSelected = true;
        name.value = string.Empty;
    }

    void MSGCancle(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioClose, 0f);
        this.gameObject.SetActive(false);
    }
    void MSGSure(GameObject go)
    {
        string nameLimit = DBStore.instance.getGuildBase(44).Value;
        int limit = 0;
        int.TryParse(nameLimit, out limit);
        // Writes the cleaned name back into the input, so the checks and the request below all use
        // the cleaned value.
        name.value = CommonFunc.DealNameString(name.value);
        if (!string.IsNullOrEmpty(name.value))
        {
            string inputName=name.value;
            // The shielded-word check comes before the length check, so a name that fails both
            // reports only the shielded-word error.
            if (!PublicFunction.IsShieldWord(inputName))
            {
                if (name.value.Length > limit)
                {
                    Game.GetAudioManager().PlayUIAudio(AudioError, 0f);
                    Facade.Instance.SendNotification(ShowErrorMsg, string.Format(Game.GetLanguageByKey("RoleInformCode0002"), limit));
                }
                else
                {
                    int cost = 0;
                    // The cost is read again from entry 42 rather than taken from the price field,
                    // so the charge follows the current table value.
                    nameLimit = DBStore.instance.getGuildBase(42).Value;
                    int.TryParse(nameLimit, out cost);
                    // The diamond use is recorded and the rename request sent only when this check
                    // passes; if it fails, this method does nothing further.
                    if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, cost, false))
                    {
                        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_CHANGENAME, 1, cost, 0);
                        Game.GetAudioManager().PlayUIAudio(AudioClose, 0f);
                        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                        guildProxy.SendReqChangeLeagueName(name.value);
                    }
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(AudioError, 0f);
                Facade.Instance.SendNotification(ShowErrorMsg, string.Format(Game.GetLanguageByKey("RoleInformCode0004")));
            }
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(AudioError, 0f);
            Facade.Instance.SendNotification(ShowErrorMsg, Game.GetLanguageByKey ("Des0xB117"));
        }
    }

}
