/*
 * Two-button confirmation popup for guild member actions. SetAffirm shows it with a message and
 * stores the action type and target uid. Confirm sends the matching GuildProxy request, and cancel
 * only hides it.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class NewTwoAffirmWnd : MonoBehaviour
{
    public GameObject confirmBtn;
    public GameObject cancelBtn;

    public UILabel contentLabel;
    private int type; //处理类型
    private int uid;
    // Use this for initialization
    private void Start()
    {
        UIEventListener.Get(confirmBtn).onClick = MSGConfirm;
        UIEventListener.Get(cancelBtn).onClick = MSGCancel;
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void SetAffirm(int type, string content, int uid)
    {
        gameObject.SetActive(true);
        this.uid = uid;
        this.type = type;
        contentLabel.text = content;
    }

    private void MSGConfirm(GameObject go)
    {
        // Type 1 kicks uid, type 2 sends member operation 2 for it, and type 5 assigns the colonel
        // role. Any other type only closes the popup.
        if (type == 1)
        {
            var guildProxy = (Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy);
            guildProxy.SenReqGuildLeaderOP((uint) uid, GuildProxy.Operation.Kick, null, 0, 0,GuildProxy.LegionOperation.repeal);

        }
        else if (type == 2)
        {
            var guildProxy = (Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy);
            guildProxy.SenReqGuildMemberOP((uint)uid, 2);
        }
        if (type == 5)
        {
            var guildProxy = (Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy);
            guildProxy.SenReqGuildLeaderOP((uint) uid, GuildProxy.Operation.AssignColonel, null, 0, 0,GuildProxy.LegionOperation.repeal);
        }
        // Hides right after sending, without waiting for a reply.
        gameObject.SetActive(false);
    }

    private void MSGCancel(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
