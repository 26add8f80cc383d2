/*
 * The view of LeagueBattleWnd: the outcome of a league city fight (LeagueFightProxy's fight
 * target answer), won or lost, and a button that closes the window. The answer's battle report
 * plays in the battle scene (the fight settled by the server with its answer: no submit follows),
 * whose result window leads back to the city.
 */
using UnityEngine;
using SanGuo.Protocol;

public class UI_LeagueBattleWnd : MonoBehaviour
{
    public GameObject winObj;
    public GameObject loseObj;
    public GameObject closeBtn;

    void Start()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    public void Init(NGAckLFFightTarget data)
    {
        bool win = data != null && data.win;
        if (winObj != null)
        {
            winObj.SetActive(win);
        }
        if (loseObj != null)
        {
            loseObj.SetActive(!win);
        }
        if (data != null && data.battle != null)
        {
            Game.GetScenesManager().GetBattleScene().EnterPVP(data.battle, true, false);
        }
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(LeagueBattleWnd.NAME);
    }
}
