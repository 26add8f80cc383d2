/*
 * Drives the quiz event's main panel. Init turns the proxy's shared SnowBaseInfo into a current
 * question index, a remaining answer time and a status, and picks the tip text. Status 1 means no
 * question is being answered, 2 means the current one is answered, and 3 means the question window
 * was closed before an answer was sent. Clicking answer either asks the server to start the
 * question at curAnsQuesIndex or, at status 3, reopens the window. StarQues and ShowResult then
 * fill the question window, and onCloseQues or onClickNext move the index on, keeping index,
 * status and timer in step.
 */
using System;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
public class SnowManWndComponent : MonoBehaviour {
    //////////////////////////////////////////////////////////////////////////
    //按钮
    public GameObject m_instructions;
    public GameObject m_rank;
    public GameObject m_library;
    public GameObject m_close;
    public UILabel m_tips;
    public GameObject m_answerQ;
    //界面
    public GameObject m_mainWnd;
    public GameObject m_questionWnd;
    public SnowManQuestionWndComponent snowQueComp;
    public GameObject m_bookWnd;
    //////////////////////////////////////////////////////////////////////////
    //变量
    private SnowManProxy proxy;
    /// <summary>
    /// Zero-based position in SnowBaseInfo.ques; the player sees this value plus one.
    /// </summary>
    private uint curAnsQuesIndex = 0;
    /// <summary>
    /// Answer time limit in the unit curremaintime uses, read from config in Init; it stays 0 if
    /// the config text does not parse.
    /// </summary>
    private int ansLimitTime = 0;
    /// <summary>
    /// Set by StarQues and cleared by onClickNext, so each started question can be followed by only
    /// one advance.
    /// </summary>
    private bool isAckStarQus = false;//是否已收到答题信息
    //////////////////////////////////////////////////////////////////////////
    void Start()
    {
        UIEventListener.Get(m_instructions).onClick = onClickInstruction;
        UIEventListener.Get(m_rank).onClick = onClickRank;
        UIEventListener.Get(m_library).onClick = onClickLibrary;
        UIEventListener.Get(m_answerQ).onClick = onClickAnswer;
    }

    //////////////////////////////////////////////////////////////////////////
    //初始化
    public void Init(SnowManProxy snowproxy) 
    {
        SanGuo.DB.SnowmanBase baseInfo = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getSnowmanBase(7);
        // TryParse leaves ansLimitTime at 0 on malformed text, so every later timer reset would
        // then be 0.
        int.TryParse(baseInfo.Value, out this.ansLimitTime);
        this.proxy = snowproxy;
        // The incoming curremaintime becomes the limit minus that value: with a limit of 30, a
        // value of 10 becomes 20. Values above the limit become 0, which also keeps the unsigned
        // subtraction from wrapping.
        if (this.proxy.SnowBaseInfo.curremaintime > this.ansLimitTime)
        {
            this.proxy.SnowBaseInfo.curremaintime = 0;
        }
        else
        {
            uint aftertime = this.proxy.SnowBaseInfo.curremaintime;
            this.proxy.SnowBaseInfo.curremaintime = (uint)this.ansLimitTime - aftertime;
        }
        
        // A current question id of 0 means no question has been started, so play begins at the
        // first question with a full timer.
        if (this.proxy.SnowBaseInfo.curquestid == 0) 
        {
            this.curAnsQuesIndex = 0;
            this.proxy.SnowBaseInfo.curremaintime = (uint)this.ansLimitTime;
            this.proxy.SnowBaseInfo.curquesstatus = 1;//没有正在猜题
            this.m_tips.text = Game.GetLanguageByKey("Snowman10000001");
            return;
        }
        else
        {
            // Finds where the current id sits in the list; if the id is not found, the index keeps
            // its earlier value.
            for(int i = 0;i < this.proxy.SnowBaseInfo.ques.Count;i++)
            {
                if (this.proxy.SnowBaseInfo.curquestid == this.proxy.SnowBaseInfo.ques[i]) 
                {
                    this.curAnsQuesIndex = (uint)i;
                    break;
                }
            }
        }

        // The last question is already answered, so the finished tip is shown and the answer
        // button is hidden, and no further start request can be sent.
        if ((this.curAnsQuesIndex + 1) == this.proxy.SnowBaseInfo.ques.Count && this.proxy.SnowBaseInfo.curquesstatus == 2) 
        {
            this.m_tips.text = Game.GetLanguageByKey("Snowman10000003");
            this.m_answerQ.SetActive(false);
            return;
        }

        // The current question was answered, so play moves to the next one with a full timer. With
        // index 0 answered, the player is offered question 2.
        if (this.proxy.SnowBaseInfo.curquesstatus == 2) 
        {
            this.curAnsQuesIndex++;
            this.proxy.SnowBaseInfo.curquesstatus = 1;
            this.proxy.SnowBaseInfo.curremaintime = (uint)this.ansLimitTime;
        }

        this.m_tips.text = string.Format(Game.GetLanguageByKey("Snowman10000002"), this.curAnsQuesIndex + 1);
        return;
    }

    //开始答题
    public void StarQues() 
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        this.m_mainWnd.SetActive(false);
        this.m_questionWnd.gameObject.SetActive(true);
        // The question window receives the one-based number, so index 0 is shown as question 1.
        this.snowQueComp.InitQuestion(this.proxy.SnowBaseInfo,this.curAnsQuesIndex + 1);
        // The close and next handlers are bound again on every open, replacing any earlier ones.
        UIEventListener.Get(snowQueComp.m_closeBtn).onClick = onCloseQues;
        this.isAckStarQus = true;
        UIEventListener.Get(snowQueComp.m_nextBtn).onClick = onClickNext;
    }

    //显示结果界面
    public void ShowResult() 
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        this.m_mainWnd.SetActive(false);
        this.m_questionWnd.gameObject.SetActive(true);
        bool haveallfinish = false;
        // haveallfinish tells the result view whether this was the final question, for example
        // index 4 of five questions.
        if ((this.curAnsQuesIndex + 1) == this.proxy.SnowBaseInfo.ques.Count) 
        {
            haveallfinish = true;
        }
        // The answer's score is added to the running total before the result view reads it, and
        // the status is marked answered.
        this.proxy.SnowBaseInfo.curscore += this.proxy.CurAnsResult.score;
        this.proxy.SnowBaseInfo.curquesstatus = 2;//当前回答完毕
        snowQueComp.InitResult(this.proxy.CurAnsResult,haveallfinish,this.proxy.SnowBaseInfo.curscore);

    }
    //////////////////////////////////////////////////////////////////////////

    //点击回答雪人谜题
    void onClickAnswer(GameObject obj)
    {
        // Status 1 records the question id on the proxy and sends a start request for the current
        // index. Status 3 reopens the window locally with no request. Status 2 does nothing.
        if (this.proxy.SnowBaseInfo.curquesstatus == 1)
        {//开始问题
            this.proxy.curAnsQuesID = this.proxy.SnowBaseInfo.ques[(int)this.curAnsQuesIndex];
            SnowManProxy.SendReqSnowStartQuestion(this.proxy.SnowBaseInfo.ques[(int)this.curAnsQuesIndex]);
        }
        else if (this.proxy.SnowBaseInfo.curquesstatus == 3)
        {//重回问题解答界面
            this.StarQues();
        }
    }

    //点击阵营使命按钮
    void onClickInstruction(GameObject obj) 
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.SnowMan);

    }

    //点击查看排名按钮
    void onClickRank(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, false, true, null);
        // The rank window is opened first, then the ranking request is sent with 0.
        SnowManProxy.SendReqSnowRank(0);
    }

    //点击查看题库
    void onClickLibrary(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        this.m_mainWnd.SetActive(false);
        this.m_bookWnd.SetActive(true);
        this.m_bookWnd.GetComponent<SnowManBookWndComponent>().Init(1, true);
        // The book's close button is bound again each time so it returns to the main panel.
        UIEventListener.Get(this.m_bookWnd.GetComponent<SnowManBookWndComponent>().m_closeBtn).onClick = onCloseBook;
    }
    //////////////////////////////////////////////////////////////////////////

    //关闭回答雪人题目
    void onCloseQues(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // When a result is showing and more questions remain, the index advances here, so the tip
        // and the next answer click target the following question with a fresh timer.
        if (snowQueComp.m_resultObj.activeInHierarchy && (this.curAnsQuesIndex + 1) < this.proxy.SnowBaseInfo.ques.Count) 
        {//回答正确时 答题定时器重置
            this.curAnsQuesIndex++;
            this.proxy.SnowBaseInfo.curremaintime = (uint)this.ansLimitTime;
            this.proxy.SnowBaseInfo.curquesstatus = 1;
        }
            
        this.m_questionWnd.SetActive(false);
        this.m_mainWnd.SetActive(true);
        if ((this.curAnsQuesIndex + 1) == this.proxy.SnowBaseInfo.ques.Count && this.proxy.SnowBaseInfo.curquesstatus == 2)
        {
            this.m_tips.text = Game.GetLanguageByKey("Snowman10000003");
            this.m_answerQ.SetActive(false);
        }
        else
        {
            this.m_tips.text = string.Format(Game.GetLanguageByKey("Snowman10000002"), this.curAnsQuesIndex + 1);
        }
        //当前是否已答题
        if (!this.snowQueComp.haveSendAns) 
        {
            this.proxy.SnowBaseInfo.curquesstatus = 3;
        }
    }

    //关闭题题界面
    void onCloseBook(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        this.m_bookWnd.SetActive(false);
        this.m_mainWnd.SetActive(true);
    }

    //点击下一题按钮
    void onClickNext(GameObject obj) 
    {
        // Clicks are ignored until StarQues has run again, so fast repeated clicks cannot skip
        // several questions.
        if (!this.isAckStarQus)//防止回答太快太快
        {
            return;
        }
        this.isAckStarQus = false;
        // Advances the index, resets the timer and sets status 1, then reuses onClickAnswer to
        // send the start request for the new index.
        this.curAnsQuesIndex++;
        this.proxy.SnowBaseInfo.curremaintime = (uint)this.ansLimitTime;
        this.proxy.SnowBaseInfo.curquesstatus = 1;
        this.onClickAnswer(obj);
    }
}
