/*
 * Makes a pet follow the player with a NavMeshAgent and drives its run and idle animations.
 * LateUpdate sets the agent's speed from the flat distance to the player, or stops the agent when
 * it is close. A coroutine loop started in OnEnable runs whichever state coroutine locoState
 * names. Each state switches locoState when the agent starts or stops having distance left.
 * Because automatic off-mesh traversal is turned off, the jump and ladder states move the pet
 * across links by hand, using linkStart, linkEnd and linkRotate as filled by SelectLinkAnimation.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.AI;

public class PetAgentLocomotion : MonoBehaviour
{
    public GameObject player;
    private NavMeshAgent agent;
    public Animation anim;
    private Vector3 linkStart;
    private Vector3 linkEnd;
    private Quaternion linkRotate;
    private bool begin = false;

    private string locoState = "Locomotion_Stand";
    /// <summary>
    /// OnEnable runs before Start, so OnEnable also fetches the agent when it is still null.
    /// </summary>
    void Start()
	{
        agent = GetComponent<NavMeshAgent>();
        agent.autoTraverseOffMeshLink = false;
    }

    void OnEnable()
    {

        // Any exception is caught and logged, and the state machine is then not started. An
        // example is anim lacking a Run state when AnimationSetup reads it.
        try
        {
            if (agent == null)
            {
                agent = GetComponent<NavMeshAgent>();
                agent.autoTraverseOffMeshLink = false;
            }

            AnimationSetup();
            StartCoroutine(AnimationStateMachine());
        }
        catch
        {
            Debug.LogWarning("Some thing Error I dont know");
        }
    }

    void LateUpdate()
    {

        // Speed depends on the XZ distance d between the localPositions. If d > 8 the speed is 12;
        // if 3.5 < d ≤ 8 it is 10; if 1.5 < d ≤ 3.5 it is 6; if d ≤ 1.5 the agent stops. At d = 5,
        // for example, the agent is sent toward the player at speed 10.
        agent.isStopped = false;
        if (GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) > 8)
        {
            agent.speed = 12;
            agent.SetDestination(player.transform.localPosition);
        }
        else if (GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) > 3.5 && GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) <= 8)
        {
            agent.speed = 10;
            agent.SetDestination(player.transform.localPosition);
        }
        else if (GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) > 1.5 && GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) <= 3.5)
        {
            agent.speed = 6;
            agent.SetDestination(player.transform.localPosition);
        }
        else
            agent.Stop();

    }

    /// <summary>
    /// Horizontal distance that ignores y; max minus min gives the absolute difference on each
    /// axis. For example, (0,5,0) and (3,0,4) give sqrt(9 + 16) = 5.
    /// </summary>
    double GetDistance(Vector3 p1, Vector3 p2)
    {

       return System.Math.Sqrt(System.Math.Pow(System.Math.Max(p1.x, p2.x) - System.Math.Min(p1.x, p2.x), 2) + System.Math.Pow(System.Math.Max(p1.z, p2.z) - System.Math.Min(p1.z, p2.z), 2));
    }

    /// <summary>
    /// Starts the state coroutine named by locoState and waits for it to end, then starts whatever
    /// state the finished one left in locoState.
    /// </summary>
    IEnumerator AnimationStateMachine()
    {

        while (Application.isPlaying)
        {
            yield return StartCoroutine(locoState);
        }
    }

    /// <summary>
    /// Updates the blend each frame until the agent has distance remaining, then hands over to
    /// Locomotion_Move. The body always runs at least once, so a frame passes even if the agent is
    /// already moving.
    /// </summary>
    IEnumerator Locomotion_Stand()
    {

        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);
        }
        while (agent.remainingDistance == 0);

        locoState = "Locomotion_Move";
        yield return null;
    }

    /// <summary>
    /// Keeps blending until remainingDistance is exactly 0, then returns to Locomotion_Stand.
    /// </summary>
    IEnumerator Locomotion_Move()
    {
        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);
            if (agent.isOnOffMeshLink)
            {
                locoState = SelectLinkAnimation();
                yield break;
            }
        }
        while (agent.remainingDistance != 0);

        locoState = "Locomotion_Stand";
        yield return null;
    }


    /// <summary>
    /// Uses the normalized time of the run2Jump clip as progress from the start position to
    /// linkEnd, and adds a sine arc that peaks 0.4 units up. At time 0.5, the pet is halfway along
    /// and 0.4 above the straight line. When the clip ends, the pet completes the link and snaps to
    /// linkEnd.
    /// </summary>
    IEnumerator Locomotion_Jump()
    {
        const string linkAnim = "run2Jump";

        Vector3 posStart = transform.position;

        agent.Stop(true);
        anim.CrossFade(linkAnim, 0.1f, PlayMode.StopAll);

        transform.rotation = linkRotate;

        do
        {

            float tlerp = anim[linkAnim].normalizedTime;

            Vector3 newPos = Vector3.Lerp(posStart, linkEnd, tlerp);

            newPos.y += 0.4f * Mathf.Sin(3.14159f * tlerp);

            transform.position = newPos;

            yield return new WaitForSeconds(0);
        }
        while (anim[linkAnim].normalizedTime < 1.0f);
        anim.Play("Idle");
        agent.CompleteOffMeshLink();

        transform.position = linkEnd;

        locoState = "Locomotion_Stand";
        yield return null;
    }

    /// <summary>
    /// Chooses Ladder Down when the pet is above the link's midpoint height, and Ladder Up
    /// otherwise. It first blends position and rotation to linkStart and linkRotate over 0.2
    /// seconds. The current link is then switched off while the clip plays and switched on again
    /// afterwards, before the pet snaps to linkEnd and completes the link.
    /// </summary>
    IEnumerator Locomotion_Ladder()
    {
        Vector3 linkCenter = (linkStart + linkEnd) * 0.5f;
        string linkAnim;
        if (transform.position.y > linkCenter.y)
        {
            linkAnim = "Ladder Down";
        }
        else
        {

            linkAnim = "Ladder Up";
        }
            

        agent.Stop(true);

     
        Quaternion startRot = transform.rotation;
        Vector3 startPos = transform.position;
        float blendTime = 0.2f, tblend = 0.0f;

        do
        {
            transform.position = Vector3.Lerp(startPos, linkStart, tblend / blendTime);
            transform.rotation = Quaternion.Lerp(startRot, linkRotate, tblend / blendTime);
            yield return new WaitForSeconds(0);
            tblend += Time.deltaTime;
        }
        while (tblend < blendTime);

        transform.position = linkStart;

        anim.CrossFade(linkAnim, 0.1f, PlayMode.StopAll);

        agent.ActivateCurrentOffMeshLink(false);
        do
        {
            yield return new WaitForSeconds(0);
        }
        while (anim[linkAnim].normalizedTime < 1.0f);
        agent.ActivateCurrentOffMeshLink(true);
        anim.Play("Idle");
        transform.position = linkEnd;

        agent.CompleteOffMeshLink();


        locoState = "Locomotion_Stand";
        yield return null;
    }


    /// <summary>
    /// Orders the ends of the current link so that linkStart is the one nearer the pet, and stores
    /// a yaw-only facing along the link. It returns Locomotion_Ladder for manually placed links and
    /// Locomotion_Jump for all others.
    /// </summary>
    string SelectLinkAnimation()
    {

        OffMeshLinkData linkData = agent.currentOffMeshLinkData;


        float distStart = (transform.position - linkData.startPos).magnitude;
        float distEnd = (transform.position - linkData.endPos).magnitude;

 
        if (distStart < distEnd)
        {

            linkStart = linkData.startPos;
            linkEnd = linkData.endPos;
        }
        else
        {

            linkStart = linkData.endPos;
            linkEnd = linkData.startPos;
        }


        Vector3 linkDir = linkEnd - linkStart;
        // Zeroing y keeps the pet upright while it faces along the link.
        linkDir.y = 0.0f;
        linkRotate = Quaternion.LookRotation(linkDir);
        if (linkData.linkType == OffMeshLinkType.LinkTypeManual)
        {

            return "Locomotion_Ladder";
        }
        else
        {

            return "Locomotion_Jump";

        }


    }

    /// <summary>
    /// Puts Run on layer 1 and syncs that layer so its clips keep time together, then fades to
    /// Idle.
    /// </summary>
    void AnimationSetup()
    {

        anim["Run"].layer = 1;
        anim.SyncLayer(1);

   
        anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
    }

    /// <summary>
    /// The walk and run speeds split at their midpoint, (5.5 + 10) / 2 = 7.75. Above it, Run plays
    /// at vel / 10 × 2.8, so vel 12 gives 3.36. Between 0.1 and 7.75, Run plays at vel / 5.5 × 1.8,
    /// so vel 6 gives about 1.96. At 0.1 or below, the pet fades to Idle.
    /// </summary>
    void UpdateAnimationBlend()
    {
        float walkAnimationSpeed = 5.5f;
        float runAnimationSpeed = 10.0f;
        float stopThreshold = 0.1f;


        Vector3 move = new Vector3(agent.velocity.x, 0, agent.velocity.z);
        float vel = move.magnitude;

        if (vel > (walkAnimationSpeed + runAnimationSpeed) / 2)
        { 
            anim["Run"].speed = vel / runAnimationSpeed * 2.8f;
            anim.CrossFade("Run");
        }
        else if (vel > stopThreshold)
        {
            anim["Run"].speed = vel / walkAnimationSpeed * 1.8f;
            anim.CrossFade("Run");
        }
        else
        {
           
            anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
        }


    }

}
