/*
 * Runs one hero's Animation component as a small state machine, paired with an opponent held in
 * HowIsEnemy. Dostate plays the clip for the current state and pushes a matching state onto the
 * opponent: a winner's opponent dies and a dying hero's opponent wins. Update checks clip progress
 * every frame. It queues Idle after an attack, goes back to Normal after SpeIdle and hides the
 * object once Die ends. If anim is not set yet, DoDie and Dostate only set the flags hasgofirst
 * and hasgo, and GetAnimation later replays those requests.
 */
using UnityEngine;

public class UIOneTeamStrongholdHero : MonoBehaviour {

    /// <summary>
    /// The opponent in this fight; state changes here are pushed onto it.
    /// </summary>
    public UIOneTeamStrongholdHero HowIsEnemy;//进行战斗中的对象

    public HeroState state;

    public Animation anim;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Setting Do to true from outside makes the next frame run Dostate once; the flag is
        // cleared first.
        if (Do)
        {
            Do = false;
            Dostate();
        }

        if (anim != null)
        {
            // If the state is Attack but Idle is playing, the attack clip is started again and
            // another one is queued.
            if (state == HeroState.Attack && anim.IsPlaying("Idle"))
            {
                anim.CrossFade("Attack01");
                anim.PlayQueued("Attack01");
            }

            // When Attack01 passes 90% of its length, Idle is queued to follow it.
            if (AnimationStillPlaying("Attack01",0.9f) && state == HeroState.Attack)
            {
                anim.PlayQueued("Idle");
            }
            else if(AnimationStillPlaying("SpeIdle",0.95f) && state == HeroState.Win)
            {
                Dostate(UIOneTeamStrongholdHero.HeroState.Normal);
            }
            else if (AnimationStillPlaying("Die", 0.95f) && state == HeroState.Die && HowIsEnemy != null)
            {
                gameObject.SetActive(false);
            } 
        }
	}

    /// <summary>
    /// Puts both fighters into Attack, the opponent first.
    /// </summary>
    public void OverMove()
    {
        if (HowIsEnemy != null)
        {
            HowIsEnemy.Dostate(HeroState.Attack);
        }
        else
        {
            UnityEngine.Debug.LogWarning("HowIsEnemy == null");
        }

        state = HeroState.Attack;
        Dostate(HeroState.Attack);
    }

    public void Dostate(HeroState da)
    {
        state = da;
        Dostate();
    }
    /// <summary>
    /// A hero with an opponent passes the death on to that opponent; only a hero without one plays
    /// Die itself.
    /// </summary>
    public void DoDie()
    {
        if (anim == null)
        {
            if (!hasgofirst)
            {
                hasgofirst = true;
            }
        }
        else
        {
            if (HowIsEnemy != null)
            {
                HowIsEnemy.DoDie();
            }
            else
            {
                hasgo = false;
                state = HeroState.Die;
                anim.Play("Die");
                // Moving normalizedTime to 1 shows the last frame of Die at once.
                anim["Die"].normalizedTime = 1;
            }
        }
    }

    /// <summary>
    /// Replays a request that was deferred while anim was null; a pending death wins over a pending
    /// state change.
    /// </summary>
    public void GetAnimation()
    {
        if (hasgofirst)
        {
            DoDie();
            hasgofirst = false;
        }
        else  if (hasgo)
        {
            Dostate();
            hasgo = false;
        }
    }

    public void Dostate()
    {
        if (anim == null)
        {
            if (!hasgo)
            {
                hasgo = true;
            }
        }
        else
        {
            // Removes any TweenPosition, so leaving Run stops the movement; Run keeps its tween.
            if (gameObject.GetComponent<TweenPosition>() != null && state != HeroState.Run)
            {
                GameObject.Destroy(gameObject.GetComponent<TweenPosition>());
            }

            switch (state)
            {
                case HeroState.Normal:
                    anim.CrossFade("Idle");
                    anim.clip = anim.GetClip("Idle");
                    break;
                case HeroState.Run:
                    anim.CrossFade("Run");
                    anim.clip = anim.GetClip("Run");
                    break;
                case HeroState.Die:
                    anim.CrossFade("Die");
                    // The default clip goes back to Idle even though Die is the clip fading in.
                    anim.clip = anim.GetClip("Idle");                
                    if (HowIsEnemy != null)
                    {
                        HowIsEnemy.Dostate(HeroState.Win);
                    }
                    break;
                case HeroState.Attack:
                    anim.CrossFade("Attack01");
                    anim.clip = anim.GetClip("Idle");
                    break;
                case HeroState.Win:
                    if (HowIsEnemy != null)
                    {
                        HowIsEnemy.Dostate(HeroState.Die);
                    }
                    else
                    {
                        UnityEngine.Debug.LogWarning("HowIsEnemy == null");
                    }
                    anim.CrossFade("SpeIdle");
                    anim.clip = anim.GetClip("Idle");
                    break;
                case HeroState.Nobody:
                    gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }

   

    private bool AnimationStillPlaying(string animationName)
    {
        return AnimationStillPlaying(animationName,1f);
    }

    /// <summary>
    /// Example: a clip that is playing with normalizedTime 0.92 and flo 0.9 returns true; a clip
    /// that is not playing always returns false.
    /// </summary>
    private bool AnimationStillPlaying(string animationName, float flo)
    {
        return (anim.IsPlaying(animationName) && anim[animationName].normalizedTime >= flo);
    }

    public bool Do = false;
    private bool hasgofirst = false; //播放死亡动画特征
    private bool hasgo = false;

    /// <summary>
    /// The values start at 1, so a state left at 0 matches no case and Dostate does nothing.
    /// </summary>
    public enum HeroState
    {
        Normal=1,
        Run=2,
        Die=3,
        Attack=4,
        Win=5,
        Nobody=6,
    }
}
