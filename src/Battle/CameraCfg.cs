/*
 * One special camera of a skill, as its prefab configures it: camera actions (focus, position
 * move, trace, exit of the special mode), each started a delay after one of the attack's global
 * events and, when it names one, ending another global event. CloneAllAction makes a fresh set of
 * actions for each attack: the root empty action of each starting global event triggers its
 * actions, and the end events are listed with the global event they end.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class CameraCfg : MonoBehaviour
    {
        /// <summary>
        /// CreateAction picks the Action type by this kind. Any value other than the first three,
        /// including ExitSpecialMode, falls to its default branch.
        /// </summary>
        public enum CamActionKind
        {
            ChangeFocus,
            ChangePosition,
            ChangeTrace,
            ExitSpecialMode,
        }

        /// <summary>
        /// Each kind reads only some of these fields. ChangeFocus uses isInstant through
        /// heightOffset, ChangePosition uses relativePosList, ChangeTrace uses camTraceEnt and
        /// traceBip, and the exit kind uses none of them. startEvent, delay and endEvent are read
        /// for every kind.
        /// </summary>
        [System.Serializable]
        public class CamActionCfg
        {
            public CamActionKind kind;
            public GlobalEvent startEvent;
            public float delay;
            /// <summary>
            /// GlobalEvent.NONE means the action ends no global event, and CloneAllAction then
            /// records no EventDesc for it.
            /// </summary>
            public GlobalEvent endEvent;
            public bool isInstant;
            public float changeTime;
            public BattleCameraChangeFocusMode changeMode;
            public CameraFocusEntity cameraFocusEntity;
            public FixedPosition dummyPoint;
            public float heightOffset;
            public CameraTraceEntity camTraceEnt;
            public bool traceBip;
            public List<RelativeAnimCurvePos> relativePosList = new List<RelativeAnimCurvePos>();
        }

        [System.Serializable]
        public class EventInfo
        {
            public GlobalEvent globalEvent;
        }

        /// <summary>
        /// Pairs the global event to be ended (evtInfo) with the end event of the cloned action it
        /// is linked to (evt).
        /// </summary>
        public class EventDesc
        {
            public EventInfo evtInfo;
            public Event evt;
        }

        /// <summary>
        /// Copied into the transparentMarkId of every exit action that CreateAction builds.
        /// </summary>
        public int transparentMaskId;
        public CamActionCfg[] actionCfgArr;

        /// <summary>
        /// CloneAllAction replaces these collections with new ones rather than clearing them. A
        /// list a caller got from a getter before the call keeps the earlier actions.
        /// </summary>
        private List<ChangeCameraFocusAction> mChangeCamFocusActionList = new List<ChangeCameraFocusAction>();
        private List<ChangeCameraPositionAction> mChangeCamPositionActionList = new List<ChangeCameraPositionAction>();
        private List<ChangeCameraTraceAction> mChangeCamTraceActionList = new List<ChangeCameraTraceAction>();
        private List<EnterOrExitCameraSpecialModeAction> mExitCamActionList = new List<EnterOrExitCameraSpecialModeAction>();
        private List<EventDesc> mEndEvtDescList = new List<EventDesc>();
        /// <summary>
        /// Keyed by the start GlobalEvent cast to int, with one EmptyAction for each distinct start
        /// event.
        /// </summary>
        private Dictionary<int, EmptyAction> mRootEmptyAcDic = new Dictionary<int, EmptyAction>();

        /// <summary>
        /// Called once the config is loaded: a camera without actions gets an empty list.
        /// </summary>
        public void CreateActionTreeTemplate()
        {
            if (actionCfgArr == null)
            {
                actionCfgArr = new CamActionCfg[0];
            }
        }

        public void CloneAllAction()
        {
            mChangeCamFocusActionList = new List<ChangeCameraFocusAction>();
            mChangeCamPositionActionList = new List<ChangeCameraPositionAction>();
            mChangeCamTraceActionList = new List<ChangeCameraTraceAction>();
            mExitCamActionList = new List<EnterOrExitCameraSpecialModeAction>();
            mEndEvtDescList = new List<EventDesc>();
            mRootEmptyAcDic = new Dictionary<int, EmptyAction>();
            // The lists are reset before this check, so a null array still leaves every collection
            // empty. CreateActionTreeTemplate turns a null array into an empty one beforehand.
            if (actionCfgArr == null)
            {
                return;
            }
            foreach (CamActionCfg cfg in actionCfgArr)
            {
                Action ac = CreateAction(cfg);
                EmptyAction root;
                // The first config with a given start event creates that event's root, and later
                // configs reuse it. For example, configs starting on events A, A and B give two
                // roots, and A's root triggers two actions.
                if (!mRootEmptyAcDic.TryGetValue((int)cfg.startEvent, out root))
                {
                    root = new EmptyAction();
                    mRootEmptyAcDic.Add((int)cfg.startEvent, root);
                }
                // The delay is passed for each action, so actions under the same root can start at
                // different times after the same event.
                root.GetEndEvent().AddTriggeredAction(ac, cfg.delay, true);
                if (cfg.endEvent != GlobalEvent.NONE)
                {
                    EventDesc desc = new EventDesc();
                    desc.evtInfo = new EventInfo();
                    desc.evtInfo.globalEvent = cfg.endEvent;
                    // The EventDesc is built from this clone's own end event, so each
                    // CloneAllAction call links the global end event to the fresh action.
                    desc.evt = ac.GetEndEvent();
                    mEndEvtDescList.Add(desc);
                }
            }
        }

        private Action CreateAction(CamActionCfg cfg)
        {
            switch (cfg.kind)
            {
                case CamActionKind.ChangeFocus:
                    {
                        ChangeCameraFocusAction ac = new ChangeCameraFocusAction();
                        ac.isInstant = cfg.isInstant;
                        ac.changeTime = cfg.changeTime;
                        ac.changeMode = cfg.changeMode;
                        ac.cameraFocusEntity = cfg.cameraFocusEntity;
                        ac.dummyPoint = cfg.dummyPoint;
                        ac.heightOffset = cfg.heightOffset;
                        mChangeCamFocusActionList.Add(ac);
                        return ac;
                    }
                case CamActionKind.ChangePosition:
                    {
                        ChangeCameraPositionAction ac = new ChangeCameraPositionAction();
                        // Every entry goes through Clone() before it is added, instead of being
                        // added from the config's list as it is.
                        foreach (RelativeAnimCurvePos pos in cfg.relativePosList)
                        {
                            ac.relativePosList.Add(pos.Clone());
                        }
                        mChangeCamPositionActionList.Add(ac);
                        return ac;
                    }
                case CamActionKind.ChangeTrace:
                    {
                        ChangeCameraTraceAction ac = new ChangeCameraTraceAction();
                        ac.camTraceEnt = cfg.camTraceEnt;
                        ac.traceBip = cfg.traceBip;
                        mChangeCamTraceActionList.Add(ac);
                        return ac;
                    }
                default:
                    {
                        EnterOrExitCameraSpecialModeAction ac = new EnterOrExitCameraSpecialModeAction();
                        // enter is always false here, so the default branch builds only exit
                        // actions and never one that enters special mode.
                        ac.enter = false;
                        ac.transparentMarkId = transparentMaskId;
                        mExitCamActionList.Add(ac);
                        return ac;
                    }
            }
        }

        /// <summary>
        /// The getters return the live collections from the latest CloneAllAction call, not copies
        /// of them.
        /// </summary>
        public List<ChangeCameraFocusAction> GetChangeCamFocusActionList()
        {
            return mChangeCamFocusActionList;
        }

        public List<ChangeCameraPositionAction> GetChangeCamPositionActionList()
        {
            return mChangeCamPositionActionList;
        }

        public List<ChangeCameraTraceAction> GetChangeCamTraceActionList()
        {
            return mChangeCamTraceActionList;
        }

        public List<EnterOrExitCameraSpecialModeAction> GetExitCamActionList()
        {
            return mExitCamActionList;
        }

        public List<EventDesc> GetEndEvtDescList()
        {
            return mEndEvtDescList;
        }

        public Dictionary<int, EmptyAction> GetRootEmptyAcDic()
        {
            return mRootEmptyAcDic;
        }
    }
}
