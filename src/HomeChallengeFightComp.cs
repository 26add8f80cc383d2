/*
 * Plays a looping showcase fight between the player's hero and a series of randomly picked enemy
 * models. Init resolves the self model and its HomeFightEffect row, loads the model and effect
 * assets, puts the hero under selfIdleObj, then calls loadEnemyAndShowFight, which picks an enemy
 * ID from showRandomList and loads it through LoadEnemyRes. ShowFight then starts ShowRound, which
 * chains HandleGO (advance), HandleAttack (attack, hit reaction, effects and sounds) and
 * HandleBack (retreat) through callbacks, alternating sides. When the self side has attacked
 * MaxFightRound times, the enemy plays Die and a new enemy is loaded, so the cycle repeats while
 * the component lives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class HomeChallengeFightComp : MonoBehaviour
{
    public bool useTest;
    public GameObject selfIdleObj;//画面中自己种族光的位置
    public GameObject selfAtkOBj;//画面中自己种族攻击时的位置
    /// <summary>
    /// Enemy counterpart of selfIdleObj; the enemy model is instantiated as its child, so moving
    /// this object moves the model.
    /// </summary>
    public GameObject enemyIdleObj;
    public GameObject enemyAtkObj;
    
    bool selfIsAvatar = false;
    string selfModelID = string.Empty;
    string enemyModelID = string.Empty;

    GameObject selfHeroGO;
    GameObject enemyHeroGO;
    Object selfAttackEffect;
    Object selfHittingEffect;
    Object enemyAttackEffect;
    Object enemyHittingEffect;
    /// <summary>
    /// Animation components on the self model that own an "Idle" clip; every animation cue is
    /// cross-faded on all of them together, and HandleAttack reads clip lengths from element 0.
    /// </summary>
    List<Animation> selfHeroAnim = new List<Animation>();
    /// <summary>
    /// Holds exactly one Animation, taken from the enemy model's "Mesh" child.
    /// </summary>
    List<Animation> enemyHeroAnim = new List<Animation>();
    /// <summary>
    /// Each side's HomeFightEffect row supplies MoveType, action clip names, effect asset keys and
    /// the fallback hit Delay; both rows must be non-null once a round starts, because HandleGO,
    /// HandleAttack and HandleBack dereference them.
    /// </summary>
    HomeFightEffect selfHomeEffect = null;
    HomeFightEffect enemyHomeEffect = null;
    /// <summary>
    /// Cached in Start; the idle position is where a side returns to and the attack position is
    /// where it advances to.
    /// </summary>
    Vector3 selfAtkPos;
    Vector3 selfIdlePos;
    Vector3 enemyIdlePos;
    Vector3 enemyAtkPos;
    ResourceManager mResourceMgr;
    List<string> showRandomList;
    /// <summary>
    /// Number of self attacks per enemy; when curFightRound reaches this value the defender plays
    /// Die and a new enemy is loaded.
    /// </summary>
    public int MaxFightRound = 3;
    /// <summary>
    /// Counts self turns only; it is incremented in ShowRound before the self attack and reset to 0
    /// once a new enemy finishes loading.
    /// </summary>
    int curFightRound;
    ModelSound selfModelSound;
    ModelSound enemyModelSound;

    /// <summary>
    /// The idle objects move during a fight, so their starting local positions are cached here to
    /// serve as the tween endpoints.
    /// </summary>
    void Start()
    {
        selfIdlePos = selfIdleObj.transform.localPosition;
        selfAtkPos = selfAtkOBj.transform.localPosition;
        enemyIdlePos = enemyIdleObj.transform.localPosition;
        enemyAtkPos = enemyAtkObj.transform.localPosition;
    }

    public void Init( int selfHeroID, List<string> showRandomList)
    {
        mResourceMgr = Game.GetResourceManager();
        // Passing null keeps the list stored by an earlier Init.
        if (showRandomList != null)
        {
            this.showRandomList = showRandomList;
        }
        List<string> selfLoadList = new List<string>();
        // The avatar table is checked before the hero table; if the ID is in neither, selfModelID
        // keeps its earlier value.
        if (DBStore.instance.RoleAvatarDic().ContainsKey(selfHeroID))
        {
            selfIsAvatar = true;
            selfModelID = DBStore.instance.RoleAvatarDic()[selfHeroID].Model;
            selfLoadList.Add(selfModelID);
        }
        else if (DBStore.instance.HeroDic().ContainsKey(selfHeroID))
        {
            selfModelID = DBStore.instance.HeroDic()[selfHeroID].Model;
            selfLoadList.Add(selfModelID);
        }
        selfModelSound = DBStore.instance.getModelSound(selfModelID);
        selfHomeEffect = DBStore.instance.getHomeFightEffect(selfModelID);
        if (selfHomeEffect != null)
        {
            if (!string.IsNullOrEmpty(selfHomeEffect.AttackEffect))
                selfLoadList.Add(selfHomeEffect.AttackEffect);
            if (!string.IsNullOrEmpty(selfHomeEffect.AttackedEffect))
                selfLoadList.Add(selfHomeEffect.AttackedEffect);
        }
        // Keys that resolve to no file name are dropped rather than passed to the loader.
        List<string> selfRealLoadList = new List<string>();
        for (int i = 0; i < selfLoadList.Count; i++)
        {
            string path = mResourceMgr.GetFileNameByKey(selfLoadList[i]);
            if(!string.IsNullOrEmpty(path))
            {
                selfRealLoadList.Add(path);
            }
        }
        // Removes the hero from an earlier Init before the asynchronous load creates a new one.
        if (selfHeroGO != null)
        {
            DestroyImmediate(selfHeroGO);
            selfHeroGO = null;
        }
        mResourceMgr.LoadResListByKeys(selfRealLoadList, delegate(Dictionary<string, Object> objDic, object userData)
        {
            Object selfModelObj = null;
            if( objDic.ContainsKey(selfModelID))
                selfModelObj = objDic[selfModelID];
            selfHeroGO = Instantiate(selfModelObj) as GameObject;
            selfHeroGO.transform.parent = selfIdleObj.transform;
            selfHeroGO.transform.localEulerAngles = new Vector3(0, 0, 0);
            selfHeroGO.transform.localScale = new Vector3(1, 1, 1);
            selfHeroGO.transform.localPosition = new Vector3(0, 0, 0);
            // Only Animations that have an "Idle" clip are kept, including those on inactive
            // children.
            selfHeroAnim.Clear();
            var anims = selfHeroGO.GetComponentsInChildren<Animation>(true);
            foreach (var anim in anims)
            {
                if (anim.GetClip("Idle") != null)
                {
                    selfHeroAnim.Add(anim);
                }
            }
            selfHeroAnim.ForEach(x =>
            {
                x.CrossFade("Idle");
            });
            // Effect prefabs are stored but not instantiated; HandleAttack creates a fresh
            // instance for every attack.
            if (selfHomeEffect != null)
            {
                if (!string.IsNullOrEmpty(selfHomeEffect.AttackEffect) && objDic.ContainsKey(selfHomeEffect.AttackEffect))
                {
                    selfAttackEffect = objDic[selfHomeEffect.AttackEffect];
                }
                if (!string.IsNullOrEmpty(selfHomeEffect.AttackedEffect) && objDic.ContainsKey(selfHomeEffect.AttackedEffect))
                {
                    selfHittingEffect = objDic[selfHomeEffect.AttackedEffect];
                }
            }
            // Enemy selection starts only after the self model exists, because each round animates
            // both sides.
            loadEnemyAndShowFight();
        }, null);
    }

    /// <summary>
    /// Loads one enemy's model and effect assets and invokes callBack when the load completes. An
    /// ID is loaded only when it has a HomeFightEffect row.
    /// </summary>
    public void LoadEnemyRes(string enemyModelID,System.Action callBack)
    {
        // The previous enemy is destroyed before its replacement loads, so no enemy model is shown
        // in between.
        if (enemyHeroGO != null)
        {
            DestroyImmediate(enemyHeroGO);
            enemyHeroGO = null;
        }
        List<string> enemyLoadList = new List<string>();
        this.enemyModelID = enemyModelID;
        if (enemyModelID != string.Empty && DBStore.instance.HomeFightEffectDic().ContainsKey(enemyModelID))
        {
            enemyModelSound = DBStore.instance.getModelSound(enemyModelID);
            enemyHomeEffect = DBStore.instance.HomeFightEffectDic()[enemyModelID];
            enemyLoadList.Add(enemyModelID);
            if (enemyHomeEffect != null)
            {
                if (!string.IsNullOrEmpty(enemyHomeEffect.AttackEffect))
                {
                    enemyLoadList.Add(enemyHomeEffect.AttackEffect);
                }
                if (!string.IsNullOrEmpty(enemyHomeEffect.AttackedEffect))
                {
                    enemyLoadList.Add(enemyHomeEffect.AttackedEffect);
                }
            }
        }
        List<string> enemyRealLoadList = new List<string>();
        for (int i = 0; i < enemyLoadList.Count; i++)
        {
            string path = mResourceMgr.GetFileNameByKey(enemyLoadList[i]);
            if(!string.IsNullOrEmpty(path))
            {
                enemyRealLoadList.Add(path);
            }
        }
        mResourceMgr.LoadResListByKeys(enemyRealLoadList, delegate(Dictionary<string, Object> objDic, object userData)
        {
            if (enemyModelID != string.Empty && enemyHomeEffect != null)
            {
                if( objDic.ContainsKey(enemyModelID))
                {
                    enemyHeroGO = Instantiate(objDic[enemyModelID]) as GameObject;
                    enemyHeroGO.transform.parent = enemyIdleObj.transform;
                    enemyHeroGO.transform.localEulerAngles = new Vector3(0, 0, 0);
                    enemyHeroGO.transform.localScale = new Vector3(1, 1, 1);
                    enemyHeroGO.transform.localPosition = new Vector3(0, 0, 0);
                    // Unlike the self side, the enemy uses only the Animation on its "Mesh" child,
                    // which the model must contain.
                    Animation ani = enemyHeroGO.transform.Find("Mesh").GetComponent<Animation>();
                    enemyHeroAnim.Clear();
                    enemyHeroAnim.Add(ani);
                    enemyHeroAnim.ForEach(x =>
                    {
                        x.CrossFade("Idle");
                    });
                }
                if (enemyHomeEffect != null)
                {
                    if (!string.IsNullOrEmpty(enemyHomeEffect.AttackEffect) && objDic.ContainsKey(enemyHomeEffect.AttackEffect))
                        enemyAttackEffect = objDic[enemyHomeEffect.AttackEffect];
                     else
                     {
                         // Cleared when the key is absent so a previous enemy's effect is not
                         // reused.
                         enemyAttackEffect = null;
                     }
                    if (!string.IsNullOrEmpty(enemyHomeEffect.AttackedEffect) && objDic.ContainsKey(enemyHomeEffect.AttackedEffect))
                        enemyHittingEffect = objDic[enemyHomeEffect.AttackedEffect];
                    else
                    {
                        enemyHittingEffect = null;
                    }
                }
            }
            // Runs whether or not an enemy was instantiated; ShowFight checks the enemy state
            // again before starting.
            callBack();
        }, null);
    }

    /// <summary>
    /// The self side always attacks first; nothing starts when no enemy ID or effect row is set.
    /// </summary>
    public void ShowFight()
    {
        if (enemyModelID != string.Empty && enemyHomeEffect != null)
        {
            ShowRound( true);
        }
    }

    /// <summary>
    /// A turn runs advance, attack and retreat in sequence through callbacks. It then either hands
    /// the turn to the other side or, after the final self turn, loads a new enemy. With
    /// MaxFightRound 3 the order is self 1, enemy, self 2, enemy, self 3, after which the enemy is
    /// replaced, so the enemy never attacks after the last self attack.
    /// </summary>
    public void ShowRound(bool isSelf)
    {
        StartCoroutine(HandleGO(isSelf, delegate
        {
            // Incremented before HandleAttack so that on the last self turn HandleAttack sees
            // curFightRound == MaxFightRound and plays Die.
            if (isSelf)
                curFightRound++;
            StartCoroutine(HandleAttack(isSelf, delegate
           {
               HandleBack(isSelf, delegate
               {
                   if (curFightRound == MaxFightRound)
                   {
                       loadEnemyAndShowFight();
                   }
                   else
                   {
                       ShowRound(!isSelf);
                   }
               });
           }));
        }));
    }
    /// <summary>
    /// Picks the next enemy at random and rerolls while it equals the current one, unless the list
    /// has a single entry, in which case the same enemy repeats. With no list the enemy ID is
    /// cleared and the cycle stops.
    /// </summary>
    void loadEnemyAndShowFight()
    {
        if (showRandomList != null)
        {
            string randomID = showRandomList[UnityEngine.Random.Range(0, showRandomList.Count)];
            while (randomID == enemyModelID && showRandomList.Count > 1)
            {
                 randomID = showRandomList[UnityEngine.Random.Range(0, showRandomList.Count)];
            }
            enemyModelID = randomID;
        }
        else
        {
            enemyModelID = string.Empty;
        }
        if (enemyModelID != string.Empty)
        {
            LoadEnemyRes(enemyModelID, delegate
            {
                curFightRound = 0;
                ShowFight();
            });
        }
    }

    /// <summary>
    /// Waits 0.5 s, then moves the acting side by MoveType. With 1 it runs to the attack position
    /// on a 1 s TweenPosition and continues when the tween finishes. With 3 it jumps there, and
    /// with 4 it attacks in place. Only these three values invoke callBack.
    /// </summary>
    IEnumerator HandleGO(bool isSelf, System.Action callBack)
    {
        yield return new WaitForSeconds(0.5f);
        GameObject moveObj = null;
        List<Animation> anim = new List<Animation>();
        int showType = 0;
        Vector3 from, to;
        if (isSelf)
        {
            showType = selfHomeEffect.MoveType;
            anim = selfHeroAnim;
            from = selfIdlePos;
            to = selfAtkPos;
            moveObj = selfIdleObj;
        }
        else
        {
            showType = enemyHomeEffect.MoveType;
            anim = enemyHeroAnim;
            from = enemyIdlePos;
            to = enemyAtkPos;
            moveObj = enemyIdleObj;
        }
        if (showType == 1)
        {
            anim.ForEach(x =>
            {
                x.CrossFade("Run");
            });
            // Any existing TweenPosition is destroyed and replaced, so only this tween's finish
            // handler runs.
            TweenPosition tp = moveObj.GetComponent<TweenPosition>();
            if (tp != null)
            {
                DestroyImmediate(tp);
            }
            tp = moveObj.AddComponent<TweenPosition>();
            tp.from = from;
            tp.to = to;
            tp.duration = 1;
            tp.AddOnFinished(delegate()
            {
                callBack();
            });
        }
        if (showType == 3)
        {
            moveObj.transform.localPosition = to;
            callBack();
        }
        if (showType == 4)
        {
            callBack();
        }
    }

    /// <summary>
    /// Mirror of HandleGO that returns the acting side from its attack position to its idle
    /// position. For MoveType 1 the mover turns 180 degrees on Y to run back, then turns another
    /// 180 degrees when the tween finishes, which restores its facing before it idles.
    /// </summary>
    void HandleBack(bool isSelf, System.Action callBack)
    {
        Vector3 from, to;
        TweenPosition myTP;
        GameObject moveObj = null;
        List<Animation> anim = new List<Animation>();
        // The self side's TweenPosition is removed on every call, including enemy turns.
        myTP = selfIdleObj.GetComponent<TweenPosition>();
        if (myTP != null)
        {
            DestroyImmediate(myTP);
        }
        int showType = 0;
        if (isSelf)
        {
            showType = selfHomeEffect.MoveType;
            anim = selfHeroAnim;
            from = selfIdlePos;
            to = selfAtkPos;
            moveObj = selfIdleObj;
        }
        else
        {
            showType = enemyHomeEffect.MoveType;
            anim = enemyHeroAnim;
            from = enemyIdlePos;
            to = enemyAtkPos;
            moveObj = enemyIdleObj;
        }
        if (showType == 1)
        {
            myTP = moveObj.GetComponent<TweenPosition>();
            if (myTP != null)
            {
                DestroyImmediate(myTP);
            }
            myTP = moveObj.AddComponent<TweenPosition>();
            moveObj.gameObject.transform.localEulerAngles += new Vector3(0, 180, 0);
            myTP.from = to;
            myTP.to = from;
            myTP.duration = 1;
            anim.ForEach(x =>
            {
                x.CrossFade("Run");
            });
            myTP.AddOnFinished(delegate()
           {
               moveObj.gameObject.transform.localEulerAngles += new Vector3(0, 180, 0);
               anim.ForEach(x =>
               {
                   x.CrossFade("Idle");
               });
               callBack();
           });
        }
        if (showType == 3)
        {
            moveObj.transform.localPosition = from;
            callBack();
        }
        if (showType == 4)
        {
            callBack();
        }
    }
    /// <summary>
    /// Plays one attack. The attacker's clip and attack effect start together, and the hit effect
    /// and hit reaction start after atkWaitTime. The coroutine ends when both the attack clip and
    /// the reaction are over, then destroys both effect instances and runs callBack.
    /// </summary>
    IEnumerator HandleAttack(bool isSelf, System.Action callBack)
    {
        GameObject atkObj = null;
        GameObject hitObj = null;
        List<Animation> atkAnim = new List<Animation>();
        List<Animation> hitAnim = new List<Animation>();
        string attackAnim = string.Empty;
        string attackedAnim = string.Empty;
        GameObject attakEffet = null;
        GameObject hitEffect = null;
        if (isSelf)
        {
            atkAnim = selfHeroAnim;
            hitAnim = enemyHeroAnim;
            atkObj = selfHeroGO;
            hitObj = enemyHeroGO;
            attackAnim = selfHomeEffect.AttackAction;
            attackedAnim = enemyHomeEffect.AttackedAction;
            if( selfAttackEffect!= null )
                 attakEffet = Instantiate(selfAttackEffect) as GameObject;
            PlayEffectSound(selfHomeEffect.AttackEffect);
        }
        else
        {
            atkAnim = enemyHeroAnim;
            hitAnim = selfHeroAnim;
            atkObj = enemyHeroGO;
            hitObj = selfHeroGO;
            attackAnim = enemyHomeEffect.AttackAction;
            attackedAnim = selfHomeEffect.AttackedAction;
            if( enemyAttackEffect != null)
                 attakEffet = Instantiate(enemyAttackEffect) as GameObject;
            PlayEffectSound(enemyHomeEffect.AttackEffect);
        }
        PlayAnimSound(isSelf,attackAnim);
        atkAnim.ForEach(x =>
        {
            x.CrossFade(attackAnim);
        });
        // Clip lengths are read from the first Animation in each list, so each side needs at least
        // one.
        float durTime = atkAnim[0].GetClip(attackAnim).length;
        if (attakEffet != null)
        {
            attakEffet.transform.parent = atkObj.transform;
            attakEffet.transform.localPosition = Vector3.zero;
            attakEffet.transform.localScale = Vector3.one;
            attakEffet.transform.localEulerAngles = Vector3.zero;
        }
        // Hit timing comes from the attacker's BattleActor: the first attack time event of the
        // entry whose anim matches the attack clip. If that entry has no events the wait stays 0;
        // the HomeFightEffect Delay is used only when there is no BattleActor or no event array.
        float atkWaitTime = 0f;
        Battle.BattleActor ba = atkObj.GetComponent<Battle.BattleActor>();
        if (ba != null && ba.animTimeEventArr != null)
        {
            for (int i = 0; i < ba.animTimeEventArr.Length; i++)
            {
                Battle.BattleActor.AnimTimeEvent et = ba.animTimeEventArr[i];
                if (et.anim == attackAnim)
                {
                    if (et.atkTimeEventArr != null && et.atkTimeEventArr.Length>0)
                    {
                        atkWaitTime = ba.animTimeEventArr[i].atkTimeEventArr[0].timeSinceStart;
                    }
                    break;
                }
            }
        }
        else
        {
            atkWaitTime = isSelf ? selfHomeEffect.Delay : enemyHomeEffect.Delay;
        }
        yield return new WaitForSeconds(atkWaitTime);
        if (isSelf)
        {
            if( selfHittingEffect != null )
                 hitEffect = Instantiate(selfHittingEffect) as GameObject;
            PlayEffectSound(selfHomeEffect.AttackedEffect);
        }
        else
        {
            if( enemyHittingEffect != null)
                  hitEffect = Instantiate(enemyHittingEffect) as GameObject;
            PlayEffectSound(enemyHomeEffect.AttackedEffect);
        }
        if (hitEffect != null)
        {
            // The hit effect is attached to the defender's "KEY_HitPt" child.
            hitEffect.transform.parent = PublicFunction.GetComponentByLocalPath<Transform>(hitObj, "KEY_HitPt");
            hitEffect.transform.localPosition = Vector3.zero;
            hitEffect.transform.localScale = Vector3.one;
            hitEffect.transform.localEulerAngles = Vector3.zero;
        }
        float hitLength = hitAnim[0].GetClip(attackedAnim).length;
        // On the final self turn the defender plays Die instead of its hit clip, and the Die
        // length replaces hitLength.
        if (curFightRound == MaxFightRound)
        {
            hitAnim.ForEach(x =>
            {
                x.CrossFade("Die");
            });
            hitLength = hitAnim[0].GetClip("Die").length;
            PlayAnimSound(!isSelf, "Die");
        }
        else
        {
            hitAnim.ForEach(x =>
            {
                x.CrossFade(attackedAnim);
            });
            PlayAnimSound(!isSelf, attackedAnim);
        }
        // The turn ends at the later of durTime and atkWaitTime + hitLength, and whichever side
        // finishes first idles first. Example: durTime 2, atkWaitTime 0.5 and hitLength 1 give 1.5
        // < 2, so the defender idles after 1 s and the attacker 0.5 s later. With durTime 1.2 the
        // attacker idles after 0.7 s and the defender 0.3 s later.
        if (atkWaitTime + hitLength < durTime)
        {
            yield return new WaitForSeconds(hitLength);
            // A dying defender is left on its Die clip.
            if (curFightRound != MaxFightRound)
            {
                hitAnim.ForEach(x =>
                {
                    x.CrossFade("Idle");
                });
            }
            yield return new WaitForSeconds(durTime - atkWaitTime-hitLength);
            atkAnim.ForEach(x =>
            {
                x.CrossFade("Idle");
            });
        }
        else
        {
            yield return new WaitForSeconds(durTime - atkWaitTime);
            atkAnim.ForEach(x =>
            {
                x.CrossFade("Idle");
            });
            yield return new WaitForSeconds(atkWaitTime + hitLength-durTime);
            if (curFightRound != MaxFightRound)
            {
                hitAnim.ForEach(x =>
                {
                    x.CrossFade("Idle");
                });
            }
        }
        if (attakEffet != null)
        {
            DestroyImmediate(attakEffet);
        }
        if (hitEffect != null)
        {
            DestroyImmediate(hitEffect);
        }
        callBack();
    }
    /// <summary>
    /// Effect asset keys double as keys into the skill sound table. Each SoundID is played with the
    /// Delay at the same index, or 0 when Delay is shorter. Example: SoundID [a, b] with Delay
    /// [0.3] passes 0.3 for a and 0 for b.
    /// </summary>
    void PlayEffectSound(string effectName)
    {
        if( !string.IsNullOrEmpty(effectName) && DBStore.instance.SkillSoundDic().ContainsKey(effectName))
        {
            SkillSound ss = DBStore.instance.getSkillSound(effectName);
            for (int i = 0; i < ss.SoundID.Count; i++)
            {
                Game.GetAudioManager().PlayUIAudio(ss.SoundID[i],(i<ss.Delay.Count?ss.Delay[i]:0f));
            }
        }
    }

    /// <summary>
    /// ActionList and SoundList run in parallel: the sound at the action's index plays, while a
    /// sound ID of 0 or an index past the end of SoundList plays nothing.
    /// </summary>
    void PlayAnimSound(bool isSelf, string anim)
    {
        if (isSelf)
        {
            if (selfModelSound != null && selfModelSound.ActionList.Contains(anim))
            {
                int index = selfModelSound.ActionList.IndexOf(anim);
                if (index < selfModelSound.SoundList.Count && selfModelSound.SoundList[index] != 0)
                {
                    Game.GetAudioManager().PlayUIAudio(selfModelSound.SoundList[index],0);
                }
            }
        }
        else
        {
            if (enemyModelSound != null && enemyModelSound.ActionList.Contains(anim))
            {
                int index = enemyModelSound.ActionList.IndexOf(anim);
                if (index < enemyModelSound.SoundList.Count && enemyModelSound.SoundList[index] != 0)
                {
                    Game.GetAudioManager().PlayUIAudio(enemyModelSound.SoundList[index], 0);
                }
            }
        }
    }
}
