/*
 * Gathers the shared enums, interfaces and delegates of the battle layer, which hold names and
 * numeric values but no behaviour. IBattleSource is the data side: it yields ground info, self and
 * enemy Form, a stream of next actions tagged by NextActionType, record and report bytes, Stats
 * and the last BattleSourceErr. IBattleCommandCenter hands out ActionTree objects, and ITrigger
 * pairs a condition check with a run keyed by the same TriggerType. Most enums use implicit
 * numbering, so inserting a member anywhere but the end shifts the value of every member after it.
 */
using SanGuo.Battle;

namespace Battle
{
    public enum RolePosMode
    {
        /// <summary>
        /// 批准的战斗坐标。这个坐标受场景、视角的选择而改变。
        /// </summary>
        BattlePos,
        /// <summary>
        /// 世界坐标。这个坐标是是固定的。
        /// </summary>
        WorldPos,
    }

    public enum Camp
    {
        /// <summary>
        /// NONE is fixed at 0 so default(Camp) means no camp; Self and Enemy then take 1 and 2
        /// implicitly.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 我们检视的时候，自己是阵营1.
        /// </summary>
        Self,

        Enemy,
    }

    public enum CoordinateSystem
    {
        /// <summary>
        /// 攻击方的前向
        /// </summary>
        AttackerForward,

        /// <summary>
        /// 受击方的前方
        /// </summary>
        TargetForward,

        /// <summary>
        /// 由攻击方指向受击方。
        /// </summary>
        AttackerToTarget,
        AttackerToTargetNormalizedUsingAttackerOrigin,
        TargetToAttackerNormalizedUsingTargetOrigin,

        /// <summary>
        /// 子弹的前向
        /// </summary>
        BulletFoward,

        /// <summary>
        /// 攻击方的阵营前向
        /// </summary>
        AttackerCampForward,

        /// <summary>
        /// 受击方的阵营前向
        /// </summary>
        TargetCampForward,

        /// <summary>
        /// 自己阵营的前向
        /// </summary>
        SelfCampForward,

        /// <summary>
        /// 敌方阵营队伍的前向
        /// </summary>
        EnemyCampForward,

        /// <summary>
        /// 场景的中心。
        /// </summary>
        SceneCenterOrigin,

        /// <summary>
        /// 由受击方指向攻击方
        /// </summary>
        TargetToAttacker,

        /// <summary>
        /// 攻击方的前向，在攻击方腰部向上70的位置。
        /// </summary>
        AttackerOriginForward,
    }

    /// <summary>
    /// 通过这个enum,可以在有bullet或者hit point的特效里面控制具体的表现手法。
    /// </summary>
    public enum EffectPlace
    {
        /// <summary>
        /// 一般的特效放到这个地方，比如bufff，和还没有确定hit point的特效。
        /// </summary>
        Attacker,

        Hit,
    }

    public enum MoveMode
    {
        StraightLine,

        /// <summary>
        /// 抛物线
        /// </summary>
        Parabola,
    }

    /// <summary>
    /// kNull is the last member (4), not 0, so an uninitialised NextActionType reads as
    /// kNextActionType_Action rather than kNull.
    /// </summary>
    public enum NextActionType
    {
        kNextActionType_Action,
        kNextActionType_WaitSkill,
        kNextActionType_OneFightEnd,
        kNextActionType_AllFightEnd,
        kNull,
    }

    /// <summary>
    /// Data source for a battle: SetManual and SelectSkill push choices in by unitId, while the
    /// getters hand back formations, actions, raw record and report bytes, and statistics.
    /// </summary>
    public interface IBattleSource
    {
        GroundInfo GetGroundInfo();
        void SetManual(uint unitId);
        void SelectSkill(uint unitId, uint skillId);
        Form GetSelfForm();
        void SetSelfForm(Form form);

        Form GetEnemyForm();

        /// <summary>
        /// Both calls return the action kind and pass its payload out as an untyped object, so the
        /// caller must cast data according to the returned NextActionType.
        /// </summary>
        NextActionType TryGetNextAction(out object data);
        NextActionType TryPeakNextAction(out object data);

        byte[] GetRecord();
        byte[] GetReport();

        Stats GetStats();
        /// <summary>
        /// Is needs restart the application.
        /// </summary>
        bool CheckVersion();
        BattleSourceErr GetLastErr();        
    }

    /// <summary>
    /// Supplies ActionTree objects one at a time through GetNextActionTree; Restore takes no
    /// arguments, so whatever state it resets lives inside the implementation.
    /// </summary>
    public interface IBattleCommandCenter
    {
        ActionTree GetNextActionTree();
        void Restore();
    }

    /// <summary>
    /// Both methods take the same TriggerType, so an implementation can test a trigger with
    /// CheckCondition before choosing to Run it.
    /// </summary>
    public interface ITrigger
    {
        bool CheckCondition(TriggerType type);
        void Run(TriggerType type);
    }

    /// <summary>
    /// 战斗中ui的部分。主要是指用户可以控制的部分。
    /// 
    /// 定义了固定部分和根据提包来变化的部分。
    /// </summary>
    public enum BattleUIPart
    {
       JumpBtn ,
       SpeedBtn ,
        RoundCountUI,
       StoryLineJumpBtn ,
       AutoSwitchBtn ,
       BattleManualUI ,
       PauseBtn,
        CameraRotate,
       CameraZoom ,
       HeroSkillUI,
    }

    /// <summary>
    /// Values are explicit, mostly in steps of ten from 10 to 120, with 62, 63 and 65 placed
    /// between 60 and 70; reordering the members changes nothing, and a new event can take an
    /// unused number such as 64 without shifting the rest.
    /// </summary>
    public enum GlobalEvent
    {
        NONE = 0,
        BeforeStartAction1 = 10,
        BeforeStartAction2 = 20,
        BeforeAttackMove1 = 30,
        BeforeAttackMove2 = 40,
        /// <summary>
        /// 在攻击动作触发前，一般是10帧；
        /// </summary>
        BeforeAttackAnimation1 = 50,
        BeforeAttackAnimation2 = 60,
        /// <summary>
        /// 在受击方的受击动作触发之前，一般是5帧
        /// </summary>
        BeforeHitEffectStart1 = 62,
        BeforeHitEffectStart2 = 63,

        /// <summary>
        /// 在受击之前，这个event一般会被设置在Animation结束前0.3秒处。
        /// </summary>
        LastHitTime = 65,
        BeforeReturn1 = 70,
        BeforeReturn2 = 80,
        BeforeNextRound1 = 90,
        BeforeNextRound2 = 100,
        BeforeSendBullet1 = 110,
        BeforeSendBullet2 = 120,
    }

    public enum EventMode
    {
        GlobalEvent,
        UserDefineEvent,
    }

    /// <summary>
    /// userData is typed as object, so the receiver has to cast it back to whatever type the caller
    /// put in.
    /// </summary>
    public delegate void FinishDelegate(object userData);

    public enum FixedPosMode
    {
        None,
        ActorFixedPos,
        SceneFixedPos,
    }

    public enum FixedScenePosition
    {
        CampCenter,

        HorizontalCenter,

        /// <summary>
        /// SIZE is implicitly 2, the count of the members above it, which makes it usable as an
        /// array length or loop bound.
        /// </summary>
        SIZE,
    }

    public enum FixedPosition
    {
        None,

        ActorHeadTop,
        ActorFootBottom,
        ActorChest,

        /// <summary>
        /// 角色左手
        /// </summary>
        ActorLeftHand,

        /// <summary>
        /// 角色右手
        /// </summary>
        ActorRightHand,

        /// <summary>
        /// 双手上举
        /// </summary>
        ActorDoubleHand,

        /// <summary>
        /// 这个点用在是在特效里面，这个特效是固定在场景上并且跟随角色
        /// </summary>
        ActorAtkPoint,

        /// <summary>
        /// 这个点用在是在特效里面，这个特效是固定在场景上并且跟随角色
        /// </summary>
        ActorHitPoint,

        /// <summary>
        /// 这个点用在是在特效里面，这个特效是固定在场景上并且跟随角色
        /// </summary>
        ActorCenter,

        /// <summary>
        /// 这个点用在是在特效里面，这个特效是固定在场景上，跟随场景
        /// </summary>
        Scene,

        /// <summary>
        /// SIZE is 11: it counts None at 0 together with the ten positions from ActorHeadTop (1) to
        /// Scene (10).
        /// </summary>
        SIZE,
    }

    public enum HarmType
    {
        // 加血
        Blood,

        // 伤害
        Hurt,

        // 暴击
        Crit,
    }

    public enum FlyWordType
    {
        Figure,
        SpecialText,
        SpecialFigure,
    }

    /// <summary>
    /// None is -1 and Auto is an alias of it, so the two cannot be told apart at runtime and cannot
    /// both be case labels in one switch; default(FlyWorldGradientType) is Buff (0), and Max is 2,
    /// the count of Buff and Attack.
    /// </summary>
    public enum FlyWorldGradientType
    {
        None = -1,
        Auto = None,
        Buff = 0,
        Attack = 1,
        Max,
    }

    public enum ActorMoveMode
    {
        NONE = 0,
        Instant,
        Fast,
    }

    public enum PointActorMoveTo
    {
        NONE = 0,
        Origin,
        Front,
        Behind,
        Verticle,
        Horizontal,
        SceneCenter,
        TeamCenter,
    }

    public enum SubEffectType
    {
        OldType,

        ModelEffect,

        ModelHitEffect,

        SceneHitEffect,

        ModelBuffEffect,

        StraightLineBullet,

        ParabolaBullet,

        /// <summary>
        /// SIZE is 7, counting OldType at 0 through ParabolaBullet at 6.
        /// </summary>
        SIZE,
    }

    /// <summary>
    /// 在设置相机segment的时候，segment开始的时间是如何计算的，一种是通过BEGIN_EVENT, 一种是通过具体的GlobalEvent计算的。
    /// </summary>
    public enum CameraSegmentStartTimeMode
    {
        StartByCameraBeginEvent,
        StartByEvent,
    }

    public enum CameraFocusEntity
    {
        NONE = 0,
        Attacker,
        Target,
        Bullet,
        AttackerTeamCenter,
        TargetTeamCenter,
        SceneCenter,
        BeforeFormation,
        /// <summary>
        /// 攻击过程中所有的时间片段，从攻击者到被攻击者，以比较慢的速度移动 攻击瞬间以较快的速度移动
        /// </summary>
        AttackerTargetCenterBeforeAttack,
        /// <summary>
        ///  在攻击瞬间，二者的距离拉大的效果。其他时间回到中心点。
        /// </summary>
        AttackerTargetCenterWhenAttack,
    }

    /// <summary>
    /// NONE through Bullet carry the same values 0 to 3 as in CameraFocusEntity, so a cast between
    /// the two enums keeps those four names; the later CameraFocusEntity values have no counterpart
    /// here.
    /// </summary>
    public enum CameraTraceEntity
    {
        NONE = 0,
        Attacker,
        Target,
        Bullet,
    }

    /// <summary>
    /// 角色朝向改变的模式
    /// </summary>
    public enum ChangeActorDirMode
    {
        /// <summary>
        /// 使用ScenePointInfo里面的LeftRightFace. 1代表右，-1代表左。
        /// </summary>
        UseScenePointInfo,

        /// <summary>
        /// 如果角色id为1，则不转头，朝前，否则朝右
        /// </summary>
        UseActorId,

        /// <summary>
        /// 使用右手系固定角色的朝向。（右手系，流程为：大拇指朝向Z轴正方向，食指朝向X轴正方向，中指朝向Y轴正方向）
        /// </summary>
        UseCampForward,

        /// <summary>
        /// 固定朝向摄像机
        /// </summary>
        FaceCamera,
    }

    public enum MoveRoleMode
    {
        /// <summary>
        /// 瞬移
        /// </summary>
        Instant,

        /// <summary>
        /// 用跑的方式
        /// </summary>
        Run,
    }

    /// <summary>
    /// Unlike the NONE-first enums, None here is 2 and Positive is 0, so an unset SgnBeforeZero
    /// reads as Positive.
    /// </summary>
    public enum SgnBeforeZero
    {
        /// <summary>
        /// 即包含0点，又包含正数,或者值为0
        /// </summary>
        Positive,

        /// <summary>
        /// 即包含０点，又包含负数
        /// </summary>
        Negetive,

        None,
    }

    /// <summary>
    /// Max is 6, the count of members before it including None at 0.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        None,

        Auto,

        Skill0,

        Skill1,

        Speed2,

        Speed3,

        Max,
    }

    /// <summary>
    /// _COUNT is 3; the eAST_ names declared after it reuse existing values (BGM 2, Causal 0, Force
    /// 1) and so add nothing to the count.
    /// </summary>
    public enum AudioSourceType
    {
        EffectSound,
        ModelSound,
        BkgMusic,
        _COUNT,
        eAST_BGM = BkgMusic,
        eAST_Causal = EffectSound,
        eAST_Force = ModelSound,
    }

    public enum BattleGuideType
    {
        /// <summary>
        /// 必须操作的引导
        /// </summary>
        Strict,

        /// <summary>
        /// 可以不点击屏幕继续
        /// </summary>
        Tip
    }

    public enum BattleSourceDataType
    {
        kBattleSourceDataType_Report,
        kBattleSourceDataType_Ground,
    }

    /// <summary>
    /// Receives a float progress and a finish flag; the signature itself does not fix the range of
    /// progress.
    /// </summary>
    public delegate void BattleResLoadingDelegate(float progress, bool finish);
}
