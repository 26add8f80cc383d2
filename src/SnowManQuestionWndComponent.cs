/*
 * Runs one snowman quiz question. InitQuestion loads the question named by the server data,
 * shuffles its three wrong choices and its correct answer across four buttons, and starts a
 * countdown that Update ticks down. A button click maps the clicked slot back to the choice's ID
 * and sends it through SnowManProxy, then blocks further sends until InitResult arrives.
 * InitResult marks each slot right or wrong, colours the clicked button, shows a reward icon when
 * the answer was right and decides whether a next question is offered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class SnowManQuestionWndComponent : MonoBehaviour
{
    public UILabel m_tile;
    public UILabel m_score;
    public GameObject m_resultObj;
    public GameObject m_closeBtn;
    public UILabel m_question;
    public List<GameObject> m_answerList;
    public UILabel m_countDown;
    public GameObject m_nextBtn;
    public UILabel m_result;
    public UILabel m_doneTip;
    public GameObject m_itemIcon;
    public UISprite m_light;

    private float countDown;
    private uint questionTID;
    private SnowmanQuestion question;
    private bool startAnswer;
    /// <summary>
    /// Maps display slot 1..4 to a choice number: 1 to 3 are Choice1 to Choice3, and 4 is the
    /// correct answer.
    /// </summary>
    private Dictionary<int, int> questionDic = new Dictionary<int, int>();
    /// <summary>
    /// Pool of choice numbers drawn from while shuffling; it is empty after each shuffle.
    /// </summary>
    private List<int> answerIDList = new List<int>();
    private int clickAnsIndex;
    /// <summary>
    /// Set on any answer click, even one ignored while a result is pending; InitQuestion clears it.
    /// </summary>
    public bool haveSendAns;
    /// <summary>
    /// False from a sent answer until InitResult, so only one answer is sent per question.
    /// </summary>
    private bool isResultBack = true;

    void Start()
    {
        foreach (var item in m_answerList)
        {
            UIEventListener.Get(item).onClick = onClickAnswer;
        }
    }

    /// <summary>
    /// Ticks the countdown while answering. The label shows whole seconds left, so 9.7 shows 9. At
    /// zero the timer stops and is clamped to 0.
    /// </summary>
    void Update()
    {
        if (startAnswer)
        {
            if (countDown > 0)
            {
                countDown -= Time.deltaTime;
                m_countDown.text = "[b]" + (int)countDown;
            }
            else
            {
                startAnswer = false;
                countDown = 0;
                m_countDown.text = "[b]" + (int)countDown;
            }
        }
    }

    /// <summary>
    /// queIndex is 1-based into data.ques. The countdown restarts only when curquesstatus is not 3;
    /// otherwise the previous countdown value is shown.
    /// </summary>
    public void InitQuestion(NGAckSnowBaseInfo data, uint queIndex)
    {
        if (data.curquesstatus != 3)
        {
            countDown = data.curremaintime;
            startAnswer = true;
        }
        haveSendAns = false;
        questionTID = data.ques[(int)queIndex - 1];
        // Removes the previous question's reward icon.
        for (int i = m_itemIcon.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(m_itemIcon.transform.GetChild(i).gameObject);
        }
        m_resultObj.gameObject.SetActive(false);

        // After a shuffle the pool is empty and questionDic holds all four numbers, so they go
        // back in the order of slots 2, 4, 1, 3; otherwise the pool starts as 1 to 4.
        if (questionDic.Count == 4)
        {
            answerIDList.Add(questionDic[2]);
            answerIDList.Add(questionDic[4]);
            answerIDList.Add(questionDic[1]);
            answerIDList.Add(questionDic[3]);
        }
        else
        {
            answerIDList = new List<int>() { 1, 2, 3, 4 };
        }
        questionDic.Clear();
        question = DBStore.instance.getSnowmanQuestion((int)questionTID);
        for (int i = 1; i < 5; i++)
        {
            // Random.Range with int arguments excludes the upper bound, so ansIndex is 1..Count.
            // Example: with pool [1,2,3,4], a draw of 3 gives slot 1 choice 3 and leaves [1,2,4].
            int ansIndex = UnityEngine.Random.Range(1, answerIDList.Count + 1);
            questionDic[i] = answerIDList[ansIndex - 1];
            answerIDList.Remove(answerIDList[ansIndex - 1]);
        }



        // When the question is not found, the buttons keep their previous text and state.
        if (question != null)
        {
            m_question.text = "[b]" + question.Question;
            for (int i = 0; i < 4; i++)
            {
                m_answerList[i].GetComponent<BoxCollider>().enabled = true;
                m_answerList[i].GetComponentInChildren<UILabel>().text = "[b]" + GetAnswer(questionDic[i + 1]);
                m_answerList[i].GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
            }
        }
        m_tile.text = string.Format(Game.GetLanguageByKey("Snowman10000015"), queIndex);
        m_countDown.text = "[b]" + (int)countDown;
        m_score.text = "[b]" + data.curscore;
    }

    /// <summary>
    /// Returns the text for a choice number; 4 gives the correct answer, and anything outside 1..4
    /// gives an empty string.
    /// </summary>
    private string GetAnswer(int choiceid)
    {
        string des = string.Empty;
        switch (choiceid)
        {
            case 1:
                des = question.Choice1;
                break;
            case 2:
                des = question.Choice2;
                break;
            case 3:
                des = question.Choice3;
                break;
            case 4:
                des = question.Answer;
                break;
        }
        return des;
    }

    /// <summary>
    /// The button's object name is parsed as its slot number, which must match a questionDic key
    /// 1..4. The slot's choice number then picks the ID sent to the server, and the countdown stops
    /// once the answer is sent.
    /// </summary>
    void onClickAnswer(GameObject obj)
    {
        haveSendAns = true;
        if (isResultBack)
        {
            int index = 0;
            int.TryParse(obj.name, out index);
            int realAnswerid = 0;
            switch (questionDic[index])
            {
                case 1:
                    realAnswerid = question.Choice1ID;
                    break;
                case 2:
                    realAnswerid = question.Choice2ID;
                    break;
                case 3:
                    realAnswerid = question.Choice3ID;
                    break;
                case 4:
                    realAnswerid = question.AnswerID;
                    break;
            }
            clickAnsIndex = index;
            SnowManProxy.SendReqSnowAwsQuestion(questionTID, (uint)realAnswerid);

            startAnswer = false;
            isResultBack = false;
        }
    }

    /// <summary>
    /// anwsstatus 2 counts as right and any other value as wrong. All buttons are disabled, and the
    /// result sprites Sprite1..Sprite4 mark the slot holding choice 4 as right and the others as
    /// wrong.
    /// </summary>
    public void InitResult(NGAckSnowAwsQuestion result, bool isOver, uint score)
    {
        isResultBack = true;
        bool isRight = false;
        if (result.anwsstatus == 2)
        {
            isRight = true;
        }
        else if (result.anwsstatus == 3)
        {
            isRight = false;
        }
        m_resultObj.gameObject.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            m_answerList[i].GetComponent<BoxCollider>().enabled = false;
            GameObject icon = PublicFunction.FindChildByNameInTager(m_resultObj, "Sprite" + (i + 1));
            if (icon != null && icon.GetComponent<UISprite>() != null)
            {
                if (questionDic[i + 1] == 4)
                {
                    icon.GetComponent<UISprite>().spriteName = "SG_UI_BSnowman_dui";
                }
                else
                {
                    icon.GetComponent<UISprite>().spriteName = "SG_UI_BSnowman_cuo";
                }
            }
        }
        if (isRight)
        {
            // clickAnsIndex is the 1-based slot from the last click, hence the -1.
            m_answerList[clickAnsIndex - 1].GetComponent<UISprite>().color = new Color32(156, 249, 195, 255);
            m_light.spriteName = "SG_UI_BRECRUIT_Light";
            m_result.text = Game.GetLanguageByKey("Lottery1000007");
            // The reward item id is read from the Value of SnowmanBase entry 4.
            SnowmanBase sb = DBStore.instance.getSnowmanBase(4);
            int id = 10;
            int.TryParse(sb.Value, out id);
            ShowIcon(m_itemIcon.gameObject, id, IconType.ItemIcon, 1);
        }
        else
        {
            m_answerList[clickAnsIndex - 1].GetComponent<UISprite>().color = new Color32(251, 172, 172, 255);
            m_light.spriteName = string.Empty;
            m_result.text = string.Empty;

            // A wrong answer earns no reward, so any icon is removed.
            for (int i = m_itemIcon.transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(m_itemIcon.transform.GetChild(i).gameObject);
            }
        }
        // When isOver is set, the next button is hidden and the finished tip is shown.
        if (!isOver)
        {
            m_doneTip.text = string.Empty;
            m_nextBtn.SetActive(true);
        }
        else
        {
            m_doneTip.text = "[b]" + Game.GetLanguageByKey("Snowman10000021");
            m_nextBtn.SetActive(false);
        }
        m_score.text = "[b]" + score;
    }

    /// <summary>
    /// Fetches an icon from the resource manager, makes it clickable, parents it under iconPar at
    /// the origin at 0.45 scale and renames it.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
    {
        GameObject goIcon = null;
        Transform tsIconPar = iconPar.transform;

        bool bIsc = false;

        if (!bIsc)
        {
            goIcon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }

        if (goIcon != null)
        {
            BoxCollider bc = goIcon.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bc.enabled = true;
            }
            UIEventListener.Get(goIcon).onClick = OnClickRewardIcon;

            Transform tsIcon = goIcon.transform;
            tsIcon.parent = iconPar.transform;
            tsIcon.localPosition = Vector3.zero;
            tsIcon.localRotation = Quaternion.identity;
            tsIcon.localScale = new Vector3(0.45f, 0.45f, 0.45f);

            goIcon.name = "IconPrefab(Clone)";
        }
    }

    /// <summary>
    /// Opens the item tip for the clicked icon's tid; if the tid is 0 or there is no UIIconManager,
    /// only the click sound plays.
    /// </summary>
    void OnClickRewardIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (go.GetComponent<UIIconManager>() != null && go.GetComponent<UIIconManager>().tid != 0)
        {
            VIPProxy tipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (tipProxy != null)
            {
                tipProxy.OpenTipById(go.GetComponent<UIIconManager>().tid);
            }
        }
    }
}
