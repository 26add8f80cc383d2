/*
 * Shows up to three difficulty slots, each with its minimum power, and lets the player confirm one
 * of the slots their level allows. InitData hooks every collider under the panel to
 * DealClickUIButton, then for each of keys 1 to 3 present in GuildDungeonDic writes PowerLow and
 * either unlocks the slot or locks it, with the required level shown. Clicking an unlocked slot
 * stores its number in mChooseType and opens a confirmation dialog. Only the confirm callback,
 * OnClickBtnEnter, sends the open request with that number, and the close button closes the whole
 * window.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

public class UILegionCheckpointDifficultChoose : MonoBehaviour
{
    private HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent;
    /// <summary>
    /// Difficulty the confirm callback sends; set by a slot click before the dialog opens, and 1
    /// until a slot is clicked.
    /// </summary>
    private uint mChooseType = 1;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void InitData()
    {
        // Like the other panels, this expects the window component on the direct parent transform.
        mHRSceneLegionCheckpointWndComponent = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>(); 

        // Passing true also collects inactive children, so all three slots get the handler
        // whatever their state.
        BoxCollider[] cList = gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider c in cList)
        {
            UIEventListener Listener = UIEventListener.Get(c.gameObject);
            Listener.onClick = DealClickUIButton;
        }

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerInfo = playerProxy.playerBaseInfo;
        Dictionary<int, SanGuo.DB.GuildDungeon> gda = SanGuo.DB.DBStore.instance.GuildDungeonDic();
        UISprite Difficult1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Difficult1/Difficult");
        UISprite Difficult2 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Difficult2/Difficult");
        UISprite Difficult3 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Difficult3/Difficult");
        // A missing key leaves that slot as the prefab has it: no power text, and its collider and
        // colors unchanged.
        if (gda.ContainsKey(1))
        {
            //难度1
            UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(Difficult1.transform.parent.gameObject, "pow");
            // The power label and icon are found under the slot's parent (the Difficult1 object),
            // while ErrorLab sits under the clickable sprite itself.
            lab.text = string.Format("[b]{0}", gda[1].PowerLow);
            UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(Difficult1.transform.parent.gameObject, "icon");
            UILabel errorLab = PublicFunction.GetComponentByLocalPath<UILabel>(Difficult1.gameObject, "ErrorLab");
            // Equal level unlocks: with a required level of 30, level 30 unlocks the slot and
            // level 29 locks it.
            if (playerInfo.level >= gda[1].LevelRequired)
            {
                // The enabled collider is what lets a click reach DealClickUIButton; a locked slot
                // has its collider off and cannot be chosen.
                Difficult1.GetComponent<BoxCollider>().enabled = true;
                Difficult1.color = new Color(1, 1, 1);
                icon.color = new Color(1, 1, 1);
                // Null clears any lock message left from an earlier call.
                errorLab.text = null;
            }
            else
            {
                Difficult1.GetComponent<BoxCollider>().enabled = false;
                // Locked slots are tinted black on both the sprite and the icon.
                Difficult1.color = new Color(0, 0, 0);
                icon.color = new Color(0, 0, 0);
                // The required level is put into the localized template for the lock message.
                errorLab.text = string.Format(Game.GetLanguageByKey("Activity0000001"), gda[1].LevelRequired);
            }
        }

        // Same unlock rule and layout as slot 1, applied to key 2.
        if (gda.ContainsKey(2))
        {
            //难度2
            UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(Difficult2.transform.parent.gameObject, "pow");
            lab.text = string.Format("[b]{0}", gda[2].PowerLow);
            UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(Difficult2.transform.parent.gameObject, "icon");
            UILabel errorLab = PublicFunction.GetComponentByLocalPath<UILabel>(Difficult2.gameObject, "ErrorLab");
            if (playerInfo.level >= gda[2].LevelRequired)
            {
                Difficult2.GetComponent<BoxCollider>().enabled = true;
                Difficult2.color = new Color(1, 1, 1);
                icon.color = new Color(1, 1, 1);
                errorLab.text = null;
            }
            else
            {
                Difficult2.GetComponent<BoxCollider>().enabled = false;
                Difficult2.color = new Color(0, 0, 0);
                icon.color = new Color(0, 0, 0);
                errorLab.text = string.Format(Game.GetLanguageByKey("Activity0000001"), gda[2].LevelRequired);
            }
        }

        // Same unlock rule and layout as slot 1, applied to key 3.
        if (gda.ContainsKey(3))
        {
            //难度3
            UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(Difficult3.transform.parent.gameObject, "pow");
            lab.text = string.Format("[b]{0}", gda[3].PowerLow);
            UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(Difficult3.transform.parent.gameObject, "icon");
            UILabel errorLab = PublicFunction.GetComponentByLocalPath<UILabel>(Difficult3.gameObject, "ErrorLab");
            if (playerInfo.level >= gda[3].LevelRequired)
            {
                Difficult3.GetComponent<BoxCollider>().enabled = true;
                Difficult3.color = new Color(1, 1, 1);
                icon.color = new Color(1, 1, 1);
                errorLab.text = null;
            }
            else
            {
                Difficult3.GetComponent<BoxCollider>().enabled = false;
                Difficult3.color = new Color(0, 0, 0);
                icon.color = new Color(0, 0, 0);
                errorLab.text = string.Format(Game.GetLanguageByKey("Activity0000001"), gda[3].LevelRequired);
            }
        }
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseEnter"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            // Closes the whole window by name, while the other panels' close buttons only hide
            // themselves.
            Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME, false);
        }
        else if (clickBtn.name.Equals("Difficult"))
        {
            // All three clickable sprites are named Difficult, so the slot is told apart by its
            // parent's name.
            if (clickBtn.transform.parent.name.Equals("Difficult1"))
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                mChooseType = 1;
                // The dialog text is the template filled with this slot's localized difficulty
                // name, and OnClickBtnEnter runs if the player confirms.
                ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildDungeonTitle00015"), Game.GetLanguageByKey("GuildDungeonUI0001")), OnClickBtnEnter, null, null);
            }
            else if (clickBtn.transform.parent.name.Equals("Difficult2"))
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                mChooseType = 2;
                ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildDungeonTitle00015"), Game.GetLanguageByKey("GuildDungeonUI0002")), OnClickBtnEnter, null, null);
            }
            else if (clickBtn.transform.parent.name.Equals("Difficult3"))
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                mChooseType = 3; 
                ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildDungeonTitle00015"), Game.GetLanguageByKey("GuildDungeonUI0003")), OnClickBtnEnter, null, null);
            }
        }
    }

    /// <summary>
    /// Runs only when the dialog is confirmed and sends whatever mChooseType holds then, so the
    /// last slot clicked before confirming is the one requested.
    /// </summary>
    private void OnClickBtnEnter()
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        mHRSceneLegionCheckpointWndComponent.proxy.SendReqOpenPveboss(mChooseType);
    }
}
