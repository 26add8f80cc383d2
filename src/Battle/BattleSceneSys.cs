/*
 * The battle scene: the actors on their spots, the battle camera and the scene's sound. The
 * scene actions of an ActionTree act through it. Each camp has its spots on a line across the
 * field, self camp on the near side facing the enemy and the enemy facing back; an actor placed
 * by AddActor stands on its spot and can be turned, moved, faded, animated and killed. Actions
 * that last (animations, moves, fades) report their end through the callback once their time is
 * over, measured by Timer in battle time.
 */
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Keeps each actor's model, camp, spot, scene effect ids and paused flag in dictionaries keyed
    /// by actor id, filled by AddActor and emptied by RemoveAllActors, and derives every field and
    /// camera position from them. Timed actions put the actor straight into its end state
    /// (position, facing, alpha, current animation) and only the finish callback waits, through
    /// FinishAfter, for the computed duration. Camera requests are turned into world points here
    /// and passed to battleCamera; when there is no camera, the callback is called at once instead.
    /// Dark mode, light map, skybox and background music are stored as plain state and read back
    /// through the properties.
    /// </summary>
    public class BattleSceneSys : MonoBehaviour
    {
        /// <summary>
        /// Receives the id the action was started for, even when no actor with that id was found.
        /// </summary>
        public delegate void ActorActionFinishDelegate(int actorId);

        /// <summary>
        /// Spot spacing across the field and distance of each camp's line from the centre.
        /// </summary>
        public const float kSpotSpacing = 2f;
        public const float kCampDistance = 4f;

        public BattleCamera battleCamera;

        /// <summary>
        /// These three dictionaries are written together in AddActor and cleared together in
        /// RemoveAllActors, so an id in one is in all three.
        /// </summary>
        private Dictionary<int, BattleActor> mActorDic = new Dictionary<int, BattleActor>();
        private Dictionary<int, Camp> mActorCampDic = new Dictionary<int, Camp>();
        private Dictionary<int, int> mActorSpotDic = new Dictionary<int, int>();
        private Transform mActorRoot;
        /// <summary>
        /// -1 until PlayBkgMusic first stores an id.
        /// </summary>
        private int mBkgMusicId = -1;
        private bool mDarkActive;
        /// <summary>
        /// Ids that stay lit during dark mode; SetDarkActive clears it on every call, so it is
        /// empty whenever dark mode is off.
        /// </summary>
        private List<int> mBrightActorIdList = new List<int>();
        /// <summary>
        /// Only key presence counts as paused; the stored bool is never read.
        /// </summary>
        private Dictionary<int, bool> mPausedActorDic = new Dictionary<int, bool>();
        /// <summary>
        /// Per-actor effect ids; the same id may appear more than once.
        /// </summary>
        private Dictionary<int, List<string>> mActorEffectDic = new Dictionary<int, List<string>>();
        private int mLightMapIndex = -1;
        private string mSkyBoxName;

        public bool isDarkActive
        {
            get { return mDarkActive; }
        }

        public int bkgMusicId
        {
            get { return mBkgMusicId; }
        }

        /// <summary>
        /// Places an actor on its camp's spot, facing the other camp. model may be null: the
        /// actor then gets an object of its own.
        /// </summary>
        public BattleActor AddActor(int actorId, Camp camp, int spotIdx, GameObject model)
        {
            // The root is created on the first AddActor and parented under this scene object.
            if (mActorRoot == null)
            {
                mActorRoot = new GameObject("Actors").transform;
                mActorRoot.parent = transform;
            }
            if (model == null)
            {
                model = new GameObject("Actor" + actorId);
            }
            model.transform.parent = mActorRoot;
            // A BattleActor already on the model is reused, so its prefab settings (moments,
            // hasDeadBody) are kept; one is added only when missing.
            BattleActor actor = model.GetComponent<BattleActor>();
            if (actor == null)
            {
                actor = model.AddComponent<BattleActor>();
            }
            actor.actorId = actorId;
            // Runs after actorId is set and before any moments are read, turning a missing moment
            // list into an empty one.
            actor.InitOnRes();
            // Adding an id that already exists overwrites its entries in all three dictionaries.
            mActorDic[actorId] = actor;
            mActorCampDic[actorId] = camp;
            mActorSpotDic[actorId] = spotIdx;
            model.transform.position = GetActorSpotPos(camp, spotIdx);
            model.transform.forward = GetCampForward(camp);
            // Every newly placed actor starts in the looping Idle animation.
            PlayLoopAnim(actorId, "Idle");
            return actor;
        }

        public void RemoveAllActors()
        {
            foreach (BattleActor actor in mActorDic.Values)
            {
                // Unity objects already destroyed compare equal to null here and are skipped.
                if (actor != null)
                {
                    Destroy(actor.gameObject);
                }
            }
            // Dark-mode ids, light map, skybox and music are not reset by this.
            mActorDic.Clear();
            mActorCampDic.Clear();
            mActorSpotDic.Clear();
            mActorEffectDic.Clear();
            mPausedActorDic.Clear();
        }

        public bool HasActor(int actorId)
        {
            return mActorDic.ContainsKey(actorId);
        }

        public BattleActor GetActorFormId(int actorId)
        {
            BattleActor actor;
            // An unknown id leaves actor null, so every caller checks for null.
            mActorDic.TryGetValue(actorId, out actor);
            return actor;
        }

        public Camp GetActorCamp(int actorId)
        {
            Camp camp;
            // Camp.NONE for an unknown id, which the spot and facing methods treat like the self
            // camp.
            return mActorCampDic.TryGetValue(actorId, out camp) ? camp : Camp.NONE;
        }

        public Vector3 GetActorSpotPos(Camp camp, int spotIdx)
        {
            // Enemy spots lie at +z and all others at -z; for example enemy spot 2 is (4, 0, 4)
            // and self spot 2 is (4, 0, -4).
            float side = camp == Camp.Enemy ? kCampDistance : -kCampDistance;
            return new Vector3(spotIdx * kSpotSpacing, 0f, side);
        }

        /// <summary>
        /// The direction a camp faces: towards the other camp's line.
        /// </summary>
        public Vector3 GetCampForward(Camp camp)
        {
            return camp == Camp.Enemy ? Vector3.back : Vector3.forward;
        }

        public Vector3 GetActorPos(int actorId)
        {
            BattleActor actor = GetActorFormId(actorId);
            // An unknown id gives the origin, and that origin then enters the averages in
            // GetCampCenter and the camera methods.
            return actor != null ? actor.transform.position : Vector3.zero;
        }

        /// <summary>
        /// The point of the actor named by pos; a model without that point answers with its own
        /// transform.
        /// </summary>
        public Transform GetActorFixedTrans(int actorId, FixedPosition pos)
        {
            BattleActor actor = GetActorFormId(actorId);
            if (actor == null)
            {
                return null;
            }
            // A name without '/' makes Transform.Find look only at direct children, matched
            // against the enum value's name.
            Transform point = actor.transform.Find(pos.ToString());
            return point != null ? point : actor.transform;
        }

        public Vector3 GetSceneCenter()
        {
            return Vector3.zero;
        }

        public Vector3 GetCampCenter(Camp camp)
        {
            Vector3 sum = Vector3.zero;
            int count = 0;
            foreach (KeyValuePair<int, Camp> pair in mActorCampDic)
            {
                if (pair.Value == camp)
                {
                    sum += GetActorPos(pair.Key);
                    count++;
                }
            }
            // Averages the current positions of that camp's actors, so moves shift the centre; a
            // camp with no actors falls back to its spot 0, such as (0, 0, 4) for Enemy.
            return count > 0 ? sum / count : GetActorSpotPos(camp, 0);
        }

        private void FinishAfter(float time, int actorId, ActorActionFinishDelegate del)
        {
            // Without a callback nothing is scheduled at all.
            if (del == null)
            {
                return;
            }
            // Zero or negative time calls back synchronously, before the calling method returns.
            if (time <= 0f)
            {
                del(actorId);
                return;
            }
            // The closure captures actorId and del; the timer's userData is ignored.
            Timer.Instance.StartDelay(time, true, delegate (object userData) { del(actorId); });
        }

        public void ChangeLookDirection(int actorId, Vector3 targetPos, bool isInstant, bool keepUpright, float turnTime, ActorActionFinishDelegate del)
        {
            BattleActor actor = GetActorFormId(actorId);
            if (actor != null)
            {
                Vector3 dir = targetPos - actor.transform.position;
                // Height is dropped so the actor turns only about the vertical axis.
                dir.y = 0f;
                // A target straight above or on the actor gives a zero direction and leaves the
                // facing unchanged.
                if (dir.sqrMagnitude > 0f)
                {
                    actor.transform.forward = dir.normalized;
                }
            }
            // The facing changes at once either way; isInstant only makes the callback immediate.
            FinishAfter(isInstant ? 0f : turnTime, actorId, del);
        }

        public void ChangeActorAlpha(int actorId, float destAlpha, float timeSpan, ActorActionFinishDelegate del)
        {
            BattleActor actor = GetActorFormId(actorId);
            if (actor != null)
            {
                // Alpha jumps straight to destAlpha; timeSpan only delays the callback.
                actor.alpha = destAlpha;
            }
            FinishAfter(timeSpan, actorId, del);
        }

        /// <summary>
        /// A dead actor stays on the field only when its model leaves a body.
        /// </summary>
        public void ChangeActorToDieStatus(int actorId)
        {
            BattleActor actor = GetActorFormId(actorId);
            if (actor == null)
            {
                return;
            }
            // No callback is involved here; the actor just takes the Die animation.
            actor.curAnim = "Die";
            if (!actor.hasDeadBody)
            {
                // The deactivated actor stays in all dictionaries, so GetActorPos still answers
                // for it and RebirthActor can bring it back.
                actor.gameObject.SetActive(false);
            }
        }

        public void RebirthActor(int actorId)
        {
            BattleActor actor = GetActorFormId(actorId);
            if (actor != null)
            {
                actor.gameObject.SetActive(true);
                // Resets any fade left from before the death.
                actor.alpha = 1f;
                PlayLoopAnim(actorId, "Idle");
            }
        }

        public void PlayLoopAnim(int actorId, string anim)
        {
            BattleActor actor = GetActorFormId(actorId);
            if (actor != null)
            {
                actor.curAnim = anim;
            }
        }

        /// <summary>
        /// Plays an animation that ends by itself; it lasts until the last named moment of the
        /// animation on the actor's model.
        /// </summary>
        public void PlayUnLoopAnim(int actorId, string anim, bool isCross, float fadeLength, ActorActionFinishDelegate del)
        {
            BattleActor actor = GetActorFormId(actorId);
            float length = 0f;
            if (actor != null)
            {
                actor.curAnim = anim;
                TimeEvent[] events = actor.GetAnimTimeEvents(anim);
                if (events != null)
                {
                    for (int i = 0; i < events.Length; i++)
                    {
                        // Duration is the latest moment time; moments at 0.3 and 0.8 give 0.8, and
                        // an animation with no moments gives 0, so the callback comes at once.
                        length = Mathf.Max(length, events[i].timeSinceStart);
                    }
                }
            }
            // With isCross the fade is added: 0.8 plus a fade of 0.2 calls back after 1.0.
            FinishAfter(length + (isCross ? fadeLength : 0f), actorId, del);
        }

        /// <summary>
        /// Moves an actor to destPos: instantly, or at speed (units per second) or within a time.
        /// </summary>
        public void MoveActor(int actorId, Vector3 destPos, ActorMoveMode moveMode, float moveSpeedOrMoveTime, bool useMoveSpeed, ActorActionFinishDelegate del)
        {
            BattleActor actor = GetActorFormId(actorId);
            float time = 0f;
            if (actor != null)
            {
                if (moveMode != ActorMoveMode.Instant)
                {
                    float dist = Vector3.Distance(actor.transform.position, destPos);
                    // Speed mode divides distance by speed, so 6 units at 3 per second gives 2; a
                    // speed of zero or less gives 0; time mode uses the value as the duration.
                    time = useMoveSpeed ? (moveSpeedOrMoveTime > 0f ? dist / moveSpeedOrMoveTime : 0f) : moveSpeedOrMoveTime;
                }
                // The actor is placed at destPos immediately in every mode; only the callback
                // waits.
                actor.transform.position = destPos;
            }
            FinishAfter(time, actorId, del);
        }

        /// <summary>
        /// Where a mover stops: on its own spot (Origin), before or behind the target spot, or at
        /// the field's or a camp's centre.
        /// </summary>
        public Vector3 GetMoveDestPos(ActorMovingToSpotInfo info)
        {
            Camp moverCamp = GetActorCamp(info.moveActorId);
            int moverSpot;
            // An unknown mover reads spot 0 here and Camp.NONE above, so Origin sends it to self
            // spot 0.
            mActorSpotDic.TryGetValue(info.moveActorId, out moverSpot);
            Vector3 spot = GetActorSpotPos(info.destSpotCamp, info.destSpotIdx);
            Vector3 forward = GetCampForward(info.destSpotCamp);
            switch (info.pointActorMoveTo)
            {
                case PointActorMoveTo.Origin:
                    return GetActorSpotPos(moverCamp, moverSpot);
                case PointActorMoveTo.Behind:
                    // Half a spacing against the target camp's facing; for enemy spot 1 at (2, 0,
                    // 4) facing -z this gives (2, 0, 5).
                    return spot - forward * kSpotSpacing * 0.5f;
                case PointActorMoveTo.Verticle:
                    // Same x as the target spot, on the centre line z = 0.
                    return new Vector3(spot.x, 0f, 0f);
                case PointActorMoveTo.Horizontal:
                    // x = 0, half a spacing in front of the target camp's line: z = 3 for Enemy,
                    // -3 for Self.
                    return new Vector3(0f, 0f, spot.z + forward.z * kSpotSpacing * 0.5f);
                case PointActorMoveTo.SceneCenter:
                    return GetSceneCenter();
                case PointActorMoveTo.TeamCenter:
                    return GetCampCenter(info.destSpotCamp);
                default:
                    // Every other value lands half a spacing in front of the target spot, toward
                    // the other camp: (2, 0, 3) for enemy spot 1.
                    return spot + forward * kSpotSpacing * 0.5f;
            }
        }

        /// <summary>
        /// The point before destActorId, on the side facing the mover.
        /// </summary>
        public Vector3 GetPosBeforeActor(int moveActorId, int destActorId)
        {
            Vector3 dest = GetActorPos(destActorId);
            Vector3 dir = GetActorPos(moveActorId) - dest;
            dir.y = 0f;
            // When both actors stand on the same point the target's own position is returned.
            if (dir.sqrMagnitude <= 0f)
            {
                return dest;
            }
            // A mover at (0, 0, -4) and a target at (0, 0, 4) give (0, 0, 3).
            return dest + dir.normalized * kSpotSpacing * 0.5f;
        }

        public int lightMapIndex
        {
            get { return mLightMapIndex; }
        }

        public string skyBoxName
        {
            get { return mSkyBoxName; }
        }

        public void ChangeLightMap(int lightMapIdx, string skyBox)
        {
            mLightMapIndex = lightMapIdx;
            mSkyBoxName = skyBox;
        }

        public void SetDarkActive(bool active, List<int> brightActorIdList)
        {
            mDarkActive = active;
            mBrightActorIdList.Clear();
            if (active && brightActorIdList != null)
            {
                // The ids are copied, so later changes to the caller's list have no effect here.
                mBrightActorIdList.AddRange(brightActorIdList);
            }
        }

        public void ChangeCameraTrace(CameraTraceEntity camTraceEnt, bool traceBip, int traceActorId)
        {
            if (battleCamera == null)
            {
                return;
            }
            // NONE or an unknown actor passes null to the camera.
            BattleActor actor = camTraceEnt == CameraTraceEntity.NONE ? null : GetActorFormId(traceActorId);
            battleCamera.ChangeTraceEnt(actor != null ? actor.transform : null);
        }

        public void ChangeCameraFocus(CameraFocusEntity cameraFocusEntity, FixedPosition dummyPoint, float heightOffset, List<int> focusActorIdList, int attackerId, string atkAnim, bool isInstant, float changeTime, BattleCameraChangeFocusMode changeMode, BattleCamera.CameraActionFinishDelegate del)
        {
            Vector3 center;
            switch (cameraFocusEntity)
            {
                case CameraFocusEntity.Attacker:
                    center = GetActorPos(attackerId);
                    break;
                case CameraFocusEntity.AttackerTeamCenter:
                    center = GetCampCenter(GetActorCamp(attackerId));
                    break;
                case CameraFocusEntity.SceneCenter:
                // BeforeFormation is treated the same as the scene centre.
                case CameraFocusEntity.BeforeFormation:
                    center = GetSceneCenter();
                    break;
                default:
                    center = Vector3.zero;
                    // Other focus kinds average the listed actors' positions; a null or empty list
                    // leaves the origin.
                    if (focusActorIdList != null && focusActorIdList.Count > 0)
                    {
                        for (int i = 0; i < focusActorIdList.Count; i++)
                        {
                            center += GetActorPos(focusActorIdList[i]);
                        }
                        center /= focusActorIdList.Count;
                    }
                    break;
            }
            // The height offset is applied after the centre is chosen, in every case.
            center.y += heightOffset;
            if (battleCamera != null)
            {
                battleCamera.ChangeFocus(center, isInstant, changeTime, changeMode, del);
            }
            else if (del != null)
            {
                del();
            }
        }

        public void ModifyAndExecuteCameraMoveAnim(List<RelativeAnimCurvePos> relativePosList, BattleCamera.CameraActionFinishDelegate del)
        {
            if (battleCamera == null)
            {
                if (del != null)
                {
                    del();
                }
                return;
            }
            List<AnimCurvePos> posList = new List<AnimCurvePos>();
            for (int i = 0; i < relativePosList.Count; i++)
            {
                RelativeAnimCurvePos rel = relativePosList[i];
                Vector3 origin = GetActorPos(rel.attackActorId);
                // The anchor is the targets' average position when there are targets, otherwise
                // the attacker's position; relPosition is then added to it.
                if (rel.targetActorIdList.Count > 0)
                {
                    origin = Vector3.zero;
                    for (int j = 0; j < rel.targetActorIdList.Count; j++)
                    {
                        origin += GetActorPos(rel.targetActorIdList[j]);
                    }
                    origin /= rel.targetActorIdList.Count;
                }
                AnimCurvePos p = new AnimCurvePos();
                // An instant point gets time 0.
                p.time = rel.isInstant ? 0f : rel.changeTime;
                p.pos = origin + rel.relPosition;
                posList.Add(p);
            }
            battleCamera.ModifyAndExecuteMoveAnim(posList, del);
        }

        public void ShakeCamera(float maxAmplitude, float cycleTime, int cycleCount, BattleCamera.CameraShakeFinishDelegate del)
        {
            if (battleCamera != null)
            {
                battleCamera.DoShake(maxAmplitude, cycleTime, cycleCount, del);
            }
            else if (del != null)
            {
                del();
            }
        }

        public void PlayBkgMusic(int musicId, bool replayIfSame)
        {
            // Asking again for the music already playing does nothing unless replayIfSame is set.
            if (musicId == mBkgMusicId && !replayIfSame)
            {
                return;
            }
            mBkgMusicId = musicId;
            Game.GetAudioManager().PlayBackgroundMusic(musicId);
        }

        public void PlayEffectAudio(string bigEffectId, SkillSound skillSound)
        {
            if (skillSound == null)
            {
                return;
            }
            for (int i = 0; i < skillSound.SoundID.Count; i++)
            {
                // When Delay has fewer entries than SoundID, the extra sounds play with no delay.
                float delay = i < skillSound.Delay.Count ? skillSound.Delay[i] : 0f;
                Game.GetAudioManager().PlayUIAudio(skillSound.SoundID[i], delay);
            }
        }

        /// <summary>
        /// While the attacker's big skill shows, every other actor stands still.
        /// </summary>
        public void BattlePauseEffect(int attackerID)
        {
            // Cleared first, and only actors present now are paused; actors added afterwards are
            // not.
            mPausedActorDic.Clear();
            foreach (int actorId in mActorDic.Keys)
            {
                if (actorId != attackerID)
                {
                    mPausedActorDic[actorId] = true;
                }
            }
        }

        public void BattleResumeEffect(int attackerID)
        {
            // Unpauses every actor, whatever attackerID is passed.
            mPausedActorDic.Clear();
        }

        public bool IsActorPaused(int actorId)
        {
            return mPausedActorDic.ContainsKey(actorId);
        }

        public void AddActorEffect(int actorId, string effectId)
        {
            List<string> effectIds;
            if (!mActorEffectDic.TryGetValue(actorId, out effectIds))
            {
                effectIds = new List<string>();
                // The list is created the first time the actor gets an effect.
                mActorEffectDic.Add(actorId, effectIds);
            }
            effectIds.Add(effectId);
        }

        public void RemoveActorEffect(int actorId, string effectId)
        {
            List<string> effectIds;
            if (mActorEffectDic.TryGetValue(actorId, out effectIds))
            {
                // Removes only the first matching id; an emptied list stays in the dictionary.
                effectIds.Remove(effectId);
            }
        }

        public List<string> GetActorEffectList(int actorId)
        {
            List<string> effectIds;
            mActorEffectDic.TryGetValue(actorId, out effectIds);
            // Null for an actor that never had an effect; otherwise the stored list itself, so
            // changes made to it change this state.
            return effectIds;
        }
    }
}
