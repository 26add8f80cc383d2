/*
 * Popup for the guild flag with three layouts, bg1 to bg3, only one of which is shown at a time.
 * Each Show method hides whatever lastActObj points to, activates its own layout and stores it in
 * lastActObj, so lastActObj must already be set before the first call. Only the first layout has a
 * confirm button, which closes the popup and sends a flag upgrade request.
 */
using UnityEngine;

public class ArmyFlagTips : MonoBehaviour {

    public GameObject vacancy;
    public UILabel lableT3;
    public UILabel lableB3;
    public UILabel useAct2;
    public UILabel levelArmy2;
    public UILabel useAct;
    public UILabel levelArmy;
    public UILabel maxLevelarmy;
    public GameObject sureBtn;
    public GameObject cancelBtn;
    public GameObject bg1;
    public GameObject bg2;
    public GameObject bg3;
    public GameObject lastActObj;  // 最后激活对象
    void start() {
    }
    void OnClickcancelBtn(GameObject obj) {
        gameObject.SetActive(false);
    }
    void OnClicksureBtn(GameObject obj) {
        gameObject.SetActive(false);
        // The request is always sent with the argument 1.
        ArmyFlagProxy.SendReqUpLeagueFlag(1);
    }
    public void ShowOne(int useact, int level, int maxlevel) {

        lastActObj.SetActive(false);
        bg1.SetActive(true);
        lastActObj = bg1;
        useAct.text = string.Format(Game.GetLanguageByKey("GuildFlagUI0006"), useact);
        levelArmy.text = string.Format(Game.GetLanguageByKey("GuildFlagUI0007"), level);
        maxLevelarmy.text = string.Format(Game.GetLanguageByKey("GuildFlagUI0008"), maxlevel);
        // Assigning onClick replaces any earlier handler rather than adding one, so calling
        // ShowOne again never stacks clicks.
        UIEventListener.Get(sureBtn).onClick = OnClicksureBtn;
        UIEventListener.Get(cancelBtn).onClick = OnClickcancelBtn;
    }
    public void ShowTwo(int useact, int level) {
        lastActObj.SetActive(false);
        bg2.SetActive(true);
        lastActObj = bg2;
        useAct2.text = string.Format(Game.GetLanguageByKey("GuildFlagUI0006"), useact);
        levelArmy2.text = string.Format(Game.GetLanguageByKey("GuildFlagUI0007"), level);
        // In the second and third layouts, the only way to close the popup is by clicking the
        // vacancy object.
        UIEventListener.Get(vacancy).onClick = OnClickcancelBtn;
    }
    /// <summary>
    /// 显示第3种类型Tine
    /// </summary>
    /// <param name="isOwnFlag">是否是自己的军团</param>
    public void ShowThree(bool isOwnFlag) {
        lastActObj.SetActive(false);
        bg3.SetActive(true);
        lastActObj = bg3;
        // Flags of the player's own guild and of other guilds get different text for the top and
        // bottom labels.
        if (isOwnFlag) {
            lableT3.text = Game.GetLanguageByKey("GuildFlagUI0012");
            lableB3.text = Game.GetLanguageByKey("GuildFlagUI0013");
        }else {
            lableT3.text = Game.GetLanguageByKey("GuildFlagUI0010");
            lableB3.text = Game.GetLanguageByKey("GuildFlagUI0011");
        }
        UIEventListener.Get(vacancy).onClick = OnClickcancelBtn;
    }
}
