/*
 * View of HeroTrialWnd: the trial stage (history count, stage count, current enemy), the enemy
 * panel, the box of the stage (treasureBox) and the embattle panel (fightWnd).
 * HeroTrialWnd forwards the HeroTrialProxy notifications to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_HeroTrailWndComponent : MonoBehaviour
{
    public Transform closeBtn;
    public UILabel mHistoryCount;
    public UILabel mTollgateCount;
    public UILabel mReliveCount;
    public GameObject mEnemyObj;
    public UILabel mEnemyName;
    public UILabel mEnemyLevel;
    public UILabel mEnemyFight;
    public GameObject mEnemyBtn;
    public GameObject mFightBtn;
    public GameObject mSweepBtn;
    public GameObject mClearanceObj;
    public UI_TrialFightWnd fightWnd;
    public UI_TrialTreasureBox treasureBox;

    private HeroTrialProxy.TrialTollgate mTollgate;

    /// <summary>
    /// Shows the stage the trial answer gives and its box.
    /// </summary>
    public void SetHeroTrailTollgateData(HeroTrialProxy.TrialTollgate tollgate)
    {
        mTollgate = tollgate;
        if (tollgate == null)
            return;
        if (mHistoryCount != null) mHistoryCount.text = tollgate.nHistoryCount.ToString();
        if (mTollgateCount != null) mTollgateCount.text = tollgate.tollgateCount.ToString();
        if (mReliveCount != null) mReliveCount.text = tollgate.reliveCount.ToString();
        if (mClearanceObj != null) mClearanceObj.SetActive(tollgate.accomplish);
        if (mEnemyBtn != null)
        {
            mEnemyBtn.SetActive(!tollgate.accomplish);
            UIEventListener.Get(mEnemyBtn).onClick = OnClickEnemy;
        }
        if (mFightBtn != null) UIEventListener.Get(mFightBtn).onClick = OnClickFight;
        if (mSweepBtn != null) UIEventListener.Get(mSweepBtn).onClick = OnClickSweep;
        ServerBoxData();
    }

    /// <summary>
    /// Shows the enemy of the current stage.
    /// </summary>
    public void ShowEnemyWnd(HeroTrialProxy.TrialEnemyHero enemy)
    {
        if (enemy == null)
            return;
        if (mEnemyObj != null) mEnemyObj.SetActive(true);
        if (mEnemyName != null) mEnemyName.text = enemy.name;
        if (mEnemyLevel != null) mEnemyLevel.text = enemy.nLevel.ToString();
        if (mEnemyFight != null) mEnemyFight.text = enemy.unBattlePower.ToString();
    }

    /// <summary>
    /// The enemy of the stage is beaten: its panel goes.
    /// </summary>
    public void ClearanceEnemy()
    {
        if (mEnemyObj != null) mEnemyObj.SetActive(false);
        if (mEnemyBtn != null) mEnemyBtn.SetActive(false);
    }

    /// <summary>
    /// Shows the box of the stage as the proxy holds it.
    /// </summary>
    public void ServerBoxData()
    {
        if (treasureBox != null && mTollgate != null)
            treasureBox.SetBox(mTollgate.box);
    }

    /// <summary>
    /// The camp is set and the fight starts: the enemy panel goes and the fight against the current
    /// enemy is asked for.
    /// </summary>
    public void MoveEnemy()
    {
        if (mEnemyObj != null) mEnemyObj.SetActive(false);
        if (mTollgate != null)
            HeroTrialProxy.SendReqTrialsBattleGround(mTollgate.currentEmeny);
    }

    /// <summary>
    /// While the fight starts the box takes no clicks.
    /// </summary>
    public void CloseBoxCollider()
    {
        SetBoxCollider(false);
    }

    /// <summary>
    /// The embattle closed without a fight: the box takes clicks again.
    /// </summary>
    public void OpenBoxCollider()
    {
        SetBoxCollider(true);
    }

    private void SetBoxCollider(bool enabled)
    {
        if (treasureBox == null)
            return;
        BoxCollider collider = treasureBox.GetComponent<BoxCollider>();
        if (collider != null)
            collider.enabled = enabled;
    }

    private void OnClickEnemy(GameObject go)
    {
        if (mTollgate != null)
            HeroTrialProxy.SendReqTrialsItemDetial(mTollgate.currentEmeny);
    }

    private void OnClickFight(GameObject go)
    {
        if (fightWnd != null)
            fightWnd.GainHeroTrialsEmbattle();
    }

    private void OnClickSweep(GameObject go)
    {
        HeroTrialProxy.SendReqTrialsSweet();
    }
}
