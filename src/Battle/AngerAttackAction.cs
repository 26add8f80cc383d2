/*
 * Non-immediate action for an anger skill: it pauses battle effects, asks the HUD to show the
 * attacker's or defender's anger attack, and reports its end Event only when the HUD calls
 * ActionDelegate back.
 */
using UnityEngine;


namespace Battle
{
class AngerAttackAction : HudAction
{
    BattleSceneSys mBS;

    // angerSkill 大招名
    public int skillid;
    public string skillName;
    public string angerHeroIcon;
    public bool HasSelf;

    public AngerAttackAction()
    {
    }

    protected override bool IsImmediateEnd()
    {
        return false;
    }
    /// <summary>
    /// Hides the base method; inside this class the method group handed to the HUD binds to this
    /// version, which resumes effects and then ends the action.
    /// </summary>
    public new void ActionDelegate<T>(T arg0)
    {
        base.ActionDelegate(arg0);
        // mBS is set only when a scene system was given, so resuming is skipped if there was none.
        if (mBS != null)
        {
            mBS.BattleResumeEffect(-1);
        }
        NotifyActionEventHappen(GetEndEvent());
    }

    protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        if (battleSceneSys != null)
        {
            mBS = battleSceneSys;
            mBS.BattlePauseEffect(-1);
        }
        if (null != battleHudSys)
        {
            if(HasSelf)
            {
                battleHudSys.ShowAttackerAngerAttack(skillName, angerHeroIcon, ActionDelegate, skillid);
            }
            else
            {
                battleHudSys.ShowDefenderAngerAttack(skillName, angerHeroIcon, ActionDelegate, skillid);
            }
        }
        HasDelay = true;
    }
}
}
