/*
 * The chat panel of the scene windows (main city, travel, home, team room, legion war; it stands
 * under their chat button). It shows the lines ChatProxy keeps for the open channel, the newest
 * line beside the chat button while the panel is closed, and the player it whispers to on the
 * private channel. The windows call it when their chat notifications arrive: a new line or notice
 * (ClearAllData, and ClearAllData10 / ClearAllData11 for the newest line), the player's own line
 * acknowledged (ClearAllData1), a role card or the chat search answer (InitRPGData,
 * AckRolesShowInfo), and the sign-in gift state (InitActGiftRecord). The send button sends the typed
 * line on the open channel through ChatProxy, on the private channel to the whispered player.
 */
using System.Collections.Generic;
using System.Text;
using CALNEREN.Patterns;
using UnityEngine;

public class HRSceneChatWndComponent : MonoBehaviour
{
    // The panel that opens over the scene.
    public GameObject chatWnd;

    // The lines of the open channel, oldest first.
    public UILabel chatContent;

    // The newest line, shown beside the chat button.
    public UILabel newestLine;

    // Shown while lines arrived that the closed panel has not shown.
    public GameObject newMark;

    // The name of the player the private channel whispers to.
    public UILabel whisperLabel;

    public UIInput chatInput;

    public GameObject sendBtn;

    // The sign-in gift marks: mark i is shown while VIPProxy's act(i + 1) gift can be taken.
    public GameObject[] giftMarks;

    // A ChatProxy.HeroState channel.
    public int channel = (int)ChatProxy.HeroState.World;

    public int whisperId;

    public string whisperName;

    void Start()
    {
        if (sendBtn != null)
        {
            UIEventListener.Get(sendBtn).onClick = OnClickSend;
        }
    }

    private void OnClickSend(GameObject go)
    {
        ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        if (chatProxy == null || chatInput == null)
        {
            return;
        }
        if (channel == (int)ChatProxy.HeroState.Private)
        {
            ChatProxy.TChatMsgLK to = new ChatProxy.TChatMsgLK();
            to.data = new SanGuo.Protocol.TChatMsg();
            to.data.user = new SanGuo.Protocol.TChatUser { id = (uint)whisperId, name = whisperName };
            chatProxy.SendReqChat(chatInput.value, (ushort)channel, to);
        }
        else
        {
            chatProxy.SendReqChat(chatInput.value, (ushort)channel);
        }
    }

    public void OpenChat()
    {
        OpenChat1(channel);
    }

    public void OpenChat1(int openChannel)
    {
        channel = openChannel;
        if (chatWnd != null)
        {
            chatWnd.SetActive(true);
        }
        if (newMark != null)
        {
            newMark.SetActive(false);
        }
        ShowChannel();
    }

    public void SetWhisperGoal(int id, string name)
    {
        whisperId = id;
        whisperName = name;
        if (whisperLabel != null)
        {
            whisperLabel.text = name;
        }
        OpenChat1((int)ChatProxy.HeroState.Private);
    }

    public void SetChatObject(ChatProxy.TChatMsgLK chatObject)
    {
        if (chatObject != null && chatObject.data != null && chatObject.data.user != null)
        {
            SetWhisperGoal((int)chatObject.data.user.id, chatObject.data.user.name);
        }
    }

    /// <summary>
    /// ChatProxy's lines changed: the open channel is drawn again, and while the panel is closed
    /// the new-line mark comes on. With sent, the player's own line went out and the input is
    /// emptied.
    /// </summary>
    public void ClearAllData(bool sent)
    {
        if (sent && chatInput != null)
        {
            chatInput.value = string.Empty;
        }
        if (chatWnd != null && !chatWnd.activeSelf)
        {
            if (newMark != null)
            {
                newMark.SetActive(true);
            }
            return;
        }
        ShowChannel();
    }

    // The server took the player's own line.
    public void ClearAllData1(bool sent)
    {
        ClearAllData(sent);
    }

    // The newest line is the newest legion line or system notice (ChatProxy.GunMain3 is set).
    public void ClearAllData10()
    {
        ShowNewestLine((int)ChatProxy.HeroState.Legion);
    }

    // The newest line is the newest world line.
    public void ClearAllData11()
    {
        ShowNewestLine((int)ChatProxy.HeroState.World);
    }

    // A role card arrived; names in the open channel are drawn again.
    public void InitRPGData()
    {
        if (chatWnd == null || chatWnd.activeSelf)
        {
            ShowChannel();
        }
    }

    // The chat search answered: the search card under this panel shows the role it found.
    public void AckRolesShowInfo()
    {
        UIChatFind find = GetComponentInChildren<UIChatFind>(true);
        if (find != null && find.gameObject.activeInHierarchy)
        {
            find.SetNPCData();
        }
    }

    public void InitActGiftRecord()
    {
        for (int i = 0; giftMarks != null && i < giftMarks.Length; i++)
        {
            InitActGiftRecord(i);
        }
    }

    public void InitActGiftRecord(int index)
    {
        if (giftMarks == null || index < 0 || index >= giftMarks.Length || giftMarks[index] == null)
        {
            return;
        }
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        bool canGet = false;
        if (vipProxy != null)
        {
            switch (index)
            {
                case 0: canGet = vipProxy.act1; break;
                case 1: canGet = vipProxy.act2; break;
                case 2: canGet = vipProxy.act3; break;
                case 3: canGet = vipProxy.act4; break;
            }
        }
        giftMarks[index].SetActive(canGet);
    }

    private void ShowChannel()
    {
        if (chatContent == null)
        {
            return;
        }
        ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        if (chatProxy == null)
        {
            return;
        }
        List<ChatProxy.TChatMsgLK> lines = chatProxy.GetGSTNotifyChatListAll(channel);
        StringBuilder text = new StringBuilder();
        // The proxy gives the newest line first.
        for (int i = lines.Count - 1; i >= 0; i--)
        {
            if (channel == (int)ChatProxy.HeroState.Private && whisperId != 0 && !WithWhisperGoal(lines[i]))
            {
                continue;
            }
            text.Append(LineText(lines[i]));
            if (i > 0)
            {
                text.Append('\n');
            }
        }
        chatContent.text = text.ToString();
    }

    private void ShowNewestLine(int lineChannel)
    {
        if (newestLine == null)
        {
            return;
        }
        ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        if (chatProxy == null)
        {
            return;
        }
        List<ChatProxy.TChatMsgLK> lines = chatProxy.GetGSTNotifyChatListAll(lineChannel);
        if (lines.Count > 0)
        {
            newestLine.text = LineText(lines[0]);
        }
    }

    // A private line belongs to the open whisper when the whispered player sent it, or when it is
    // the player's own copy (bol).
    private bool WithWhisperGoal(ChatProxy.TChatMsgLK line)
    {
        if (line.bol)
        {
            return true;
        }
        return line.data != null && line.data.user != null && line.data.user.id == (uint)whisperId;
    }

    private static string LineText(ChatProxy.TChatMsgLK line)
    {
        if (line == null || line.data == null)
        {
            return string.Empty;
        }
        if (line.data.user != null && !string.IsNullOrEmpty(line.data.user.name))
        {
            return string.Format("[b]{0}:[-] {1}", line.data.user.name, line.data.text);
        }
        return string.Format("[b]{0}", line.data.text);
    }
}
