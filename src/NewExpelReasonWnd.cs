/*
 * Confirmation dialog for expelling a guild member with one of four reasons. SetExpelData resets
 * the choice to reason 4, shows the dialog, stores the member uid, and fills the name, position
 * and value labels. Clicking a reason object takes the reason number from that object's name and
 * highlights it by alpha. The expel button sends a Kick operation with the chosen number and
 * closes the dialog, while cancel or the background only close it.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class NewExpelReasonWnd : MonoBehaviour {

    public UILabel name;
    public UILabel office;
    public UILabel value;
    public GameObject reason1;
    public GameObject reason2;
    public GameObject reason3;
    public GameObject reason4;
    public GameObject cancelBtn;
    public GameObject expelBtn;
    public GameObject bg;

    private uint uid;
    /// <summary>
    /// The selected reason, 1 to 4. It defaults to 4 and is reset to 4 by every SetExpelData call.
    /// </summary>
    private byte type=4;

	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(reason1).onClick = MSGType;
        UIEventListener.Get(reason2).onClick = MSGType;
        UIEventListener.Get(reason3).onClick = MSGType;
        UIEventListener.Get(reason4).onClick = MSGType;
        UIEventListener.Get(cancelBtn).onClick = MSGClose;
        UIEventListener.Get(bg).onClick = MSGClose;
        UIEventListener.Get(expelBtn).onClick = MSGExpel;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void SetExpelData(GuildProxy.GuildMemberInfo.GuildMemberData info)
    {
        // Each opening starts from reason 4 with only its sprite at full alpha, whatever was
        // chosen last time.
        type = 4;
        Reason1(false);
        Reason2(false);
        Reason3(false);
        Reason4(true);
        this.gameObject.SetActive(true);
        uid = info.serverInfo.uid;
        name.text = Game.GetLanguageByKey("GuildHallUI0068", info.serverInfo.name);
        office.text = Game.GetLanguageByKey("GuildHallUI0069", Game.GetLanguageByKey(DBStore.instance.getGuildMember(info.serverInfo.oposition).PositionName));
        // Seconds since the member went offline, computed as server time minus offline_time.
        long offlineTime = (long)Game.GetTimeManager().serverTime - info.serverInfo.offline_time;
        // Guild base entry 48 is read as a number of days and multiplied by 86400 seconds. If it
        // is 7, an absence of 604800 seconds or more shows 0; otherwise the text shows league_gong
        // × 7. int.Parse throws if the entry is not numeric.
        if (offlineTime >= (86400 * int.Parse(DBStore.instance.getGuildBase(48).Value)))
        {
            value.text = Game.GetLanguageByKey("GuildHallUI0070", 0);
        }
        else
        {
            value.text = Game.GetLanguageByKey("GuildHallUI0070", info.serverInfo.league_gong * int.Parse(DBStore.instance.getGuildBase(48).Value));
        }
        value.gameObject.SetActive(false);
    }

    void MSGType(GameObject go)
    {
        // Reason objects must be named "1" to "4". A failed parse sets type to 0, which matches no
        // case and leaves the highlights unchanged.
        byte.TryParse(go.name, out type);
        switch (type)
        {
            case 1:
                Reason1(true);
                Reason2(false);
                Reason3(false);
                Reason4(false);
                break;
            case 2:
                Reason1(false);
                Reason2(true);
                Reason3(false);
                Reason4(false);
                break;
            case 3:
                Reason1(false);
                Reason2(false);
                Reason3(true);
                Reason4(false);
                break;
            case 4:
                Reason1(false);
                Reason2(false);
                Reason3(false);
                Reason4(true);
                break;
        }
    }
    void Reason1(bool bl)
    {
        // Each ReasonN finds the child named "Sprite" under its reason object. Alpha 1 marks the
        // chosen reason, and 0.5 dims the others.
        UISprite sprite = PublicFunction.GetComponentByLocalPath<Transform>(reason1.gameObject, "Sprite").GetComponent<UISprite>();
        sprite.alpha = bl ? 1f : 0.5f;
    }
    void Reason2(bool bl)
    {
        UISprite sprite = PublicFunction.GetComponentByLocalPath<Transform>(reason2.gameObject, "Sprite").GetComponent<UISprite>();
        sprite.alpha = bl ? 1f : 0.5f;
    }
    void Reason3(bool bl)
    {
        UISprite sprite = PublicFunction.GetComponentByLocalPath<Transform>(reason3.gameObject, "Sprite").GetComponent<UISprite>();
        sprite.alpha = bl ? 1f : 0.5f;
    }
    void Reason4(bool bl)
    {
        UISprite sprite = PublicFunction.GetComponentByLocalPath<Transform>(reason4.gameObject, "Sprite").GetComponent<UISprite>();
        sprite.alpha = bl ? 1f : 0.5f;
    }

    void MSGClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }
    void MSGExpel(GameObject go)
    {
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // The reason number goes as the fifth argument with Kick and repeal; the dialog closes
        // right after the request is sent.
        guildProxy.SenReqGuildLeaderOP(uid, GuildProxy.Operation.Kick, null, 0, type, GuildProxy.LegionOperation.repeal);
        this.gameObject.SetActive(false);
    }

}
