/*
 * Runs a world boss that, inside a time window read from the database, appears at a city attack
 * point, walks between points and attacks them. Start collects the city records for boss 1 keyed
 * by location and finds the child point groups. Init then checks the window, loads the model and
 * starts the state coroutine loop. After a WalkWait countdown, Update picks another city and sends
 * the agent there. Locomotion_Move detects arrival and starts DoLocomotion_Atk, which plays the
 * city's attack, launches a travelling effect and re-arms the walk. Children of AttackPoint and
 * EffectPoint named with a city index mark where the boss stands and where its effects land.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using UnityEngine.AI;

public class SceneWorldBoss : MonoBehaviour
{
    GameObject EffectItem;
    GameObject AttackPoint;
    GameObject EffectPoint;
    GameObject Effect;
    NavMeshAgent agent;
    public Animation anim;
    public bool StartWalk;
    public bool IamWalking;
    int NowChooseBossType;
    GameObject heroModel1;
    GameObject heroModel;
    GameObject EffModel1;
    GameObject EffModel;
    bool havatk;

    public float AtkTime;

    string locoState = "Locomotion_Stand";
    /// <summary>
    /// -999 marks the idle state, in which Update does nothing. A positive value counts down, and 0
    /// or below picks a new target.
    /// </summary>
    public float WalkWait = -999;
    /// <summary>
    /// City records for boss 1, keyed by BossLocation. The keys are the indexes used to find
    /// AttackPoint and EffectPoint children by name.
    /// </summary>
    Dictionary<int, WorldBossCity> WorldBossCityDic = new Dictionary<int, WorldBossCity>();
    void Start()
    {
        if (DBStore.instance != null)
        {
            foreach (var obj in DBStore.instance.WorldBossCityDic().Values)
            {
                if (obj.BossId == 1) //世界boss1
                {
                    WorldBossCityDic[obj.BossLocation] = obj;
                }
            }
        }


        // Needs children named EffectItem, AttackPoint, EffectPoint, Effect and Boss under this
        // object.
        EffectItem = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "EffectItem").gameObject;
        AttackPoint = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "AttackPoint").gameObject;
        EffectPoint = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "EffectPoint").gameObject;
        Effect = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Effect").gameObject;
        agent = PublicFunction.GetComponentByLocalPath<NavMeshAgent>(this.gameObject, "Boss");


        Init();
    }

    void Update()
    {
        // While IamWalking is set, Update only runs the WalkWait countdown. StartWalk is consumed
        // only when IamWalking is false.
        if (IamWalking)
        {
            if (WalkWait == -999)
            {
                return;
            }
            else if (WalkWait > 0)
            {
                WalkWait -= Time.deltaTime;
                return;
            }
            else if (WalkWait <= 0)
            {
                WalkWait = -999;


                // With int arguments, Random.Range excludes its upper bound, so with 4 cities an
                // upper bound of Count + 1 gives a pick of 1 to 4. Up to two redraws try to avoid
                // the current city, and a third match is kept.
                int now = Random.Range(1, WorldBossCityDic.Count + 1);
                if (NowChooseBossType == now)
                {
                    now = Random.Range(1, WorldBossCityDic.Count + 1);
                }
                if (NowChooseBossType == now)
                {
                    now = Random.Range(1, WorldBossCityDic.Count + 1);
                }
                NowChooseBossType = now;
               

                // Replaces the Locomotion_Atk holding state set by DoLocomotion_Atk, so the state
                // loop next runs Locomotion_Move and follows this walk.
                locoState = "Locomotion_Move";

             
                agent.SetDestination(GetAttackPoint(NowChooseBossType).transform.localPosition);

                // WalkWait is back at -999, so nothing fires again until an attack re-arms
                // IamWalking and WalkWait.
                IamWalking = false;
            }
            return;
        }
      
            
        if (StartWalk)
        {
            StartWalk = false;
            IamWalking = true;
        }
    }

    /// <summary>
    /// Returns without showing the boss when the server remaining time modulo 86400 lies outside
    /// TimeSetting[0] to TimeSetting[1]. With settings of 3600 and 7200, for example, 5000 passes
    /// and 8000 returns early. On success, the next Update consumes StartWalk and the following
    /// Updates count down the 3-second WalkWait before the first walk.
    /// </summary>
    public void Init()
    {

        if (Game.GetTimeManager() != null)
        {
            int now = Game.GetTimeManager().serverRemainTime() % 86400;

            List<int> TimeSetting = DBStore.instance.getWorldBossBase(1).Value;

            if (now < TimeSetting[0] || now > TimeSetting[1])
            {
                return;
            }

            ChangeTransfiguration("Model6002");

            WalkWait = 3;
            StartCoroutine(AnimationStateMachine());

            StartWalk = true;
        }

    }

    /// <summary>
    /// Activates the Boss child and loads the model under Boss/Player only when that holder has no
    /// children, so a repeat call with a model present does not reload.
    /// </summary>
    public void ChangeTransfiguration(string modol)
    {

        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Boss").gameObject.SetActive(true);
        this.heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Boss/Player").gameObject;
        if (heroModel1.transform.childCount == 0)
        {
            Game.GetResourceManager().LoadResByKey(modol, SetHeroModel, null);
        }
       
    }

    /// <summary>
    /// Clears the holder's children before adding the new instance. It then sets both the agent's
    /// destination and its local position to the attack point of a randomly chosen city.
    /// </summary>
    void SetHeroModel(string id, Object obj, object userData = null)
    {
        if (heroModel1 == null)
        {
            return;
        }
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (obj != null)
        {
            var heroModel = Instantiate(obj) as GameObject;
            float scal = (heroModel).transform.localScale.x;

            heroModel.transform.parent = heroModel1.transform;
            heroModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            heroModel.transform.localScale = new Vector3(1, 1, 1);
            heroModel.transform.localPosition = new Vector3(0, 0, 0);
            this.heroModel = heroModel;
            if (this.heroModel.GetComponent<CapsuleCollider>() != null)
            {
                Destroy(this.heroModel.GetComponent<CapsuleCollider>());

            }

            // The loaded model's Mesh Animation becomes the one the state coroutines and attacks
            // drive.
            anim = PublicFunction.GetComponentByLocalPath<Animation>(heroModel.gameObject, "Mesh");

            NowChooseBossType = Random.Range(1, WorldBossCityDic.Count + 1);

            agent.SetDestination(GetAttackPoint(NowChooseBossType).transform.localPosition);
            agent.transform.localPosition = GetAttackPoint(NowChooseBossType).transform.localPosition;

            //关闭模型上的身体特效
            BodyEffect[] BodyEffects = heroModel.gameObject.GetComponentsInChildren<BodyEffect>(true);
            foreach (var mCollider in BodyEffects)
            {
                DestroyImmediate(mCollider.gameObject);
            }
        }

    }

    public void BuildEff(string modol)
    {
        Game.GetResourceManager().LoadResByKey(modol, SetEff, null);
    }

    /// <summary>
    /// Clears the children of EffModel1, which DoLocomotion_Atk sets to the EffectItem child of its
    /// newest projectile. It then places the loaded effect there and keeps it in EffModel for later
    /// removal.
    /// </summary>
    void SetEff(string id, Object obj, object userData = null)
    {

        PublicFunction.DestoryTargeAllChildren(EffModel1);

        if (EffModel1 == null)
        {
            return;
        }
        if (obj != null)
        {
            var heroModel = Instantiate(obj) as GameObject;
            float scal = (heroModel).transform.localScale.x;

            heroModel.transform.parent = EffModel1.transform;
            heroModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            heroModel.transform.localScale = new Vector3(1, 1, 1);
            heroModel.transform.localPosition = new Vector3(0, 0, 0);
            this.EffModel = heroModel;
            this.EffModel.gameObject.SetActive(true);
        }
    }

    #region AnimationState
    /// <summary>
    /// Starts the state coroutine named by locoState and waits for it to end, then repeats with
    /// whatever state it left behind.
    /// </summary>
    IEnumerator AnimationStateMachine()
    {

        while (Application.isPlaying)
        {
            yield return StartCoroutine(locoState);
        }
    }

    IEnumerator Locomotion_Stand()
    {
        // This waits one frame but does not leave the state, since UpdateAnimationBlend returns
        // early on its own while anim is null.
        if (anim == null)
            yield return new WaitForSeconds(0);

        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);

        }
        while (agent.remainingDistance == 0);
        locoState = "Locomotion_Move";
        yield return null;
    }

    IEnumerator Locomotion_Atk()
    {
        yield return new WaitForSeconds(0);


    }

    IEnumerator Locomotion_Move()
    {
        if (anim == null)
            yield return new WaitForSeconds(0);


        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);

        }
        while (agent.remainingDistance != 0);

        // The attack starts only when no path is being computed and no attack is running.
        // Otherwise this state ends with locoState still set to Move, and the loop runs Move
        // again.
        if (Mathf.Abs(agent.remainingDistance) == 0 && !agent.pathPending && !havatk)
           StartCoroutine(DoLocomotion_Atk());
            

        yield return null;
    }

    /// <summary>
    /// One attack plays the city's ActionName and queues Idle, turns the agent toward the effect
    /// point and waits AtkTime. It then spawns a copy of EffectItem that tweens toward the effect
    /// point, loads EffectName into it and destroys it after 5 seconds. After StoneLastTime it
    /// removes the effect, plays Sound2 when the main scene window check passes, and loads
    /// HitEffect.
    /// </summary>
    IEnumerator DoLocomotion_Atk()
    {

        havatk = true;
        int atkCity = NowChooseBossType;
        locoState = "Locomotion_Atk";


        anim.CrossFade(WorldBossCityDic[NowChooseBossType].ActionName);
        anim.PlayQueued("Idle");
        if (Game.GetUIManager().IsJustOpenMainSceneWnd())
        {
            Game.GetAudioManager().PlayUIAudio(WorldBossCityDic[NowChooseBossType].Sound1);
        }

        agent.transform.LookAt(new Vector3(GetEffectPoint(NowChooseBossType).transform.position.x, 0, GetEffectPoint(NowChooseBossType).transform.position.z));

        yield return new WaitForSeconds(AtkTime);



        GameObject go = GameObject.Instantiate(EffectItem);
        go.transform.parent = Effect.transform;

        if (anim == null)
            yield return null;
        Transform[] BodyEffects = anim.gameObject.GetComponentsInChildren<Transform>(true);
        foreach (var mCollider in BodyEffects)
        {
            // If several transforms share this name, the last one wins. If none match, the
            // projectile keeps the position Instantiate gave it.
            if (mCollider.name == "Bip001 R Finger1")
            {
                go.transform.position = mCollider.position;
            }
        }

        go.GetComponent<TweenPosition>().from = go.transform.localPosition;
        go.GetComponent<TweenPosition>().to = GetEffectPoint(NowChooseBossType).transform.localPosition;

        EffModel1 = PublicFunction.GetComponentByLocalPath<Transform>(go.gameObject, "EffectItem").gameObject;

        BuildEff(WorldBossCityDic[NowChooseBossType].EffectName);


        go.gameObject.SetActive(true);
        GameObject.Destroy(go, 5.0f);

        // Re-arming the walk before StoneLastTime elapses lets the boss start its next walk while
        // this attack's effect is still shown.
        WalkWait = WorldBossCityDic[NowChooseBossType].StayTime;
        IamWalking = true;


        yield return new WaitForSeconds(WorldBossCityDic[NowChooseBossType].StoneLastTime);


        if (EffModel != null)
            GameObject.DestroyImmediate(EffModel);

        if (Game.GetUIManager().IsJustOpenMainSceneWnd())
        {
            Game.GetAudioManager().PlayUIAudio(WorldBossCityDic[atkCity].Sound2);
        }

        BuildEff(WorldBossCityDic[atkCity].HitEffect);

        // havatk is cleared only here, so an arrival during the StoneLastTime wait cannot start a
        // second attack.
        havatk = false;
    }
    #endregion

    #region 动画效果
    /// <summary>
    /// Agent speeds whose midpoint sets the Run threshold in UpdateAnimationBlend.
    /// </summary>
    public float mwalkAnimationSpeed = 2.0f;   // How fast is our character when he has a full walk speed?
    public float mrun2AnimationSpeed = 2.5f;     // How fast is our character when he has a full run speed?

    void AnimationSetup()
    {
        if (anim == null)
            return;
      
        anim["Run"].layer = 1;
        anim.SyncLayer(1);

        anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
    }

    /// <summary>
    /// With the defaults 2.0 and 2.5, the threshold is 2.25. Vel 3 plays Run at 3 / 2.5 × 1.2 =
    /// 1.44, vel 1 plays Run at 1 / 2 × 0.5 = 0.25, and 0.1 or below fades to Idle.
    /// </summary>
    void UpdateAnimationBlend()
    {
        if (anim == null)
            return;

        float walkAnimationSpeed = mwalkAnimationSpeed;   // How fast is our character when he has a full walk speed?
        float runAnimationSpeed = mrun2AnimationSpeed;     // How fast is our character when he has a full run speed?
        float stopThreshold = 0.1f;                 // How slow can our agent go until we fully stop


        Vector3 move = new Vector3(agent.velocity.x, 0, agent.velocity.z);
        float vel = move.magnitude;


        if (vel > (walkAnimationSpeed + runAnimationSpeed) / 2)
        {  // Check our velocity to set the right speed
            anim["Run"].speed = vel / runAnimationSpeed * 1.2f;
            anim.CrossFade("Run");


        }
        else if (vel > stopThreshold)
        {
            anim["Run"].speed = vel / walkAnimationSpeed * 0.5f;
            anim.CrossFade("Run");
        }
        else
        {
            // X, Z Velocity is basically zero. Fade into idle?
            anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
        }


    }
    #endregion

    /// <summary>
    /// Finds the AttackPoint child whose name equals the index, so 3 matches a child named "3".
    /// With no match, it logs and returns the boss object itself.
    /// </summary>
    GameObject GetAttackPoint(int index)
    {
        for (int i = 0; i < AttackPoint.transform.childCount; i++)
        {
            if (AttackPoint.transform.GetChild(i).name == index.ToString())
            {
                return AttackPoint.transform.GetChild(i).gameObject;
            }
        }

        Debug.LogWarning("no find index = " + index);

        return this.gameObject;
    }

    /// <summary>
    /// Same name match over EffectPoint's children, with the same fallback to the boss object.
    /// </summary>
    GameObject GetEffectPoint(int index)
    {
        for (int i = 0; i < EffectPoint.transform.childCount; i++)
        {
            if (EffectPoint.transform.GetChild(i).name == index.ToString())
            {
                return EffectPoint.transform.GetChild(i).gameObject;
            }
        }

        Debug.LogWarning("no find index = " + index);
        return this.gameObject;
    }

}
