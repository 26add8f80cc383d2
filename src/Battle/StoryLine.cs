/*
 * Builds an action graph for one plot of a battle story. AnalysisOnePlot walks the plot's node
 * tree depth-first from its start node, and LinkNode turns each node into a short chain of
 * actions. Each chain hangs on the event its parent left and returns the event its own children
 * should hang on. The graph starts at mRootAc, which also schedules the skip button, and every
 * leaf chain ends by triggering mEndAc. Plot role references become actor ids through GetRoleID
 * and GetActorId, using report battle positions and a per-plot table of remapped extern ids.
 * AnalysisOnePlot must run before the public id dictionaries or runningAfterPlot are read, and
 * before GetRoleID is used, because the old-to-new id table is created there.
 */
using System;
using System.Collections.Generic;
using SanGuo.Plot;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// One instance serves one plot slot (a report index plus a before/after flag), fixed at
    /// construction. Calling AnalysisOnePlot again would rebuild the id dictionaries but keep
    /// adding to the same root and end actions.
    /// </summary>
    public class StoryLine
    {
        /// <summary>
        /// Entry action of the graph. Its end event starts both the skip button and the start
        /// node's chain.
        /// </summary>
        private Action mRootAc;
        /// <summary>
        /// Exit transition. Every leaf chain triggers it, and an InitNode can reconfigure it.
        /// </summary>
        private Action mEndAc;
        /// <summary>
        /// Maps a remapped extern actor id back to the id the plot file used. GetRoleID fills it,
        /// and each AnalysisOnePlot replaces it.
        /// </summary>
        public Dictionary<int, int> storyLineNewAndOldExternIdDic;
        /// <summary>
        /// Reverse of the table above. GetRoleID checks it first so that the same plot id always
        /// resolves to the same actor within one plot.
        /// </summary>
        private Dictionary<int, int> mStoryLineOldAndNewExternIdDic;
        /// <summary>
        /// Used as a set of effect names met while parsing; the values are always 0.
        /// </summary>
        public Dictionary<string, int> effectIdDic;
        /// <summary>
        /// Set of background music and sound ids met while parsing; the values are always 0.
        /// </summary>
        public Dictionary<int, int> soundIdDic;

        /// <summary>
        /// Only its keys are read. An extern id equal to one of them counts as taken and is
        /// replaced by a random one.
        /// </summary>
        private Dictionary<int, int> mBattleActorIdDic;
        /// <summary>
        /// Actor that plot extern id 0 resolves to.
        /// </summary>
        private int mMainActorId;
        /// <summary>
        /// Turns a camp and grid into an actor id. Enemy lookups use mReportIdx, while own-camp
        /// lookups always use report 0.
        /// </summary>
        private ReportBattlePosHashArr mReportBattlePosHashArr;
        private int mReportIdx;
        /// <summary>
        /// Starts at 1 and is overwritten by the InitNode.
        /// </summary>
        private float mSayTipTimeFactor = 1f;
        /// <summary>
        /// Plot slot index derived in the constructor. It tags the actions created during
        /// AnalysisOnePlot.
        /// </summary>
        private int mPlotIdx;
        /// <summary>
        /// Fight spot taken from the InitNode and given to every move. It stays 0 for moves linked
        /// before any InitNode.
        /// </summary>
        private int mBaseFightSpotIdx;
        
        /// <summary>
        /// Copied from the InitNode's initRun; false if the plot has no InitNode.
        /// </summary>
        public bool runningAfterPlot;

        /// <summary>
        /// Same object as mEndAc, exposed so callers can trigger the exit directly.
        /// </summary>
        public Action exitAction;

        /// <summary>
        /// Only the very first plot slot (report 0, before the report) enters without fading down;
        /// every other slot fades. The exit always starts with fade-down true, which an InitNode
        /// may override.
        /// </summary>
        public StoryLine(Dictionary<int, int> battleActorIdDic, int mainActorId, ReportBattlePosHashArr reportBattlePosHashArr, int reportIdx, bool isBeforeReport)
        {
            bool fadeDown;
            if(reportIdx == 0 && isBeforeReport)
            {
                fadeDown = false;
            }
            else
            {
                fadeDown = true;
            }
            
            mRootAc = new EnterOrExitStoryLineAction(true, fadeDown, reportIdx, isBeforeReport);
            mEndAc = new EnterOrExitStoryLineAction(false, true, reportIdx, isBeforeReport);
            exitAction = mEndAc;

            mBattleActorIdDic = battleActorIdDic;
            mMainActorId = mainActorId;
            mReportBattlePosHashArr = reportBattlePosHashArr;
            mReportIdx = reportIdx;

            // Two slots per report, before then after. Report 3 before gives 6, and report 3 after
            // gives 7.
            mPlotIdx = mReportIdx*2 + (isBeforeReport ? 0 : 1);
        }

        /// <summary>
        /// Hangs a show-skip-button action on rootEvt with trigger time 6f and returns that
        /// action's end event. AnalysisOnePlot ignores the returned event, so nothing chains after
        /// the button.
        /// </summary>
        private Event CreateShowJumpStoryLineBtnActionTree(Event rootEvt)
        {
            ChangeUIPartVisibleAction jumpStoryLineBtnShowAct = new ChangeUIPartVisibleAction();
            jumpStoryLineBtnShowAct.battleUIPart = BattleUIPart.StoryLineJumpBtn;
            jumpStoryLineBtnShowAct.visible = true;
            rootEvt.AddTriggeredAction(jumpStoryLineBtnShowAct, 6f, true);
            return jumpStoryLineBtnShowAct.GetEndEvent();
        }
        
        /// <summary>
        /// Callers use these two getters to start the graph and to hook onto the exit.
        /// </summary>
        public Action GetRootAction()
        {
            return mRootAc;
        }

        public Action GetEndAction()
        {
            return mEndAc;
        }

        /// <summary>
        /// Expands the plot with three parallel stacks that are always pushed and popped together,
        /// keeping a node, its id and the event it hangs on aligned. Children are pushed in
        /// childrenID order, so they are expanded last-first. A node reached from a second parent
        /// is only linked to it, not expanded again. A UnityException from LinkNode is rethrown
        /// with the plot file name and node class added.
        /// </summary>
        public void AnalysisOnePlot(OnePlot onePlot)
        {
            // Actions created until the reset at the end carry this plot slot index.
            Action.SetFlagThatUsedForFutureAction(mPlotIdx);
            CreateShowJumpStoryLineBtnActionTree(mRootAc.GetEndEvent());////////////创建显示跳过剧情按钮的Action，然后将mRootAc.GetEndEvent()传给了该方法，这是因为显示跳过剧情按钮的操作被安排为mRootAc激活时触发

            Dictionary<int, Action> nodeNameAndItsFirstAcDic = new Dictionary<int, Action>();//NodeID和独占的第一个Action的映射
            Dictionary<int, int> nodeHasAddedDic = new Dictionary<int, int>();//已经添加完其所有儿子节点的节点的映射，目的是判断会不会有节点添加完儿子后又作为了某个节点的儿子加入到剧情中

            // Recreated on every call, so ids gathered by an earlier call are discarded.
            storyLineNewAndOldExternIdDic = new Dictionary<int, int>();
            mStoryLineOldAndNewExternIdDic = new Dictionary<int, int>();
            effectIdDic = new Dictionary<string, int>();
            soundIdDic = new Dictionary<int, int>();
            
            Stack<LogicBaseFNode> waitingNodeStack = new Stack<LogicBaseFNode>();//Stack中存放等待处理的剧情节点
            Stack<int> waitingNodeIdStack = new Stack<int>();//这个Stack和上面那个相对应，专门用来存放要添加的剧情节点的ID
            Stack<Event> parentEvtStack = new Stack<Event>();//这个Stack中存放的Event，和上两个Stack一一对应，专门用来存放可激活“以处理的剧情节点所独有的第一个Action的Event”
            // Dictionary indexing throws KeyNotFoundException if startNodeID is missing from
            // nodeDic.
            LogicBaseFNode startNode = onePlot.nodeDic[onePlot.startNodeID];//首先取出节剧情点Stack中的第一个Node入栈
            waitingNodeStack.Push(startNode);
            waitingNodeIdStack.Push(onePlot.startNodeID);
            parentEvtStack.Push(mRootAc.GetEndEvent());//将rootAc的结束Event队入Stack（注意不能enqueue rootAc，因为处理完startNode后要把startNode的直接儿子节点的第一个Action作为rootAc的触发Action）

            while(waitingNodeStack.Count > 0)
            {
                LogicBaseFNode node = waitingNodeStack.Pop();//取出Stack中的最上面一个剧情节点
                int nodeId = waitingNodeIdStack.Pop();
                Event ancesterEvt = parentEvtStack.Pop();

                bool nodeHasAdded;//判断该剧情节点是不是已经被展开成Action链并连接入剧情图
                // The first visit records the id here. A later visit sees it and skips pushing
                // children again, which stops shared subtrees from being duplicated and stops a
                // node pointing back to an ancestor from looping forever.
                if(nodeHasAddedDic.ContainsKey(nodeId))
                {
                    nodeHasAdded = true;
                }
                else
                {
                    nodeHasAdded = false;
                    nodeHasAddedDic[nodeId] = 0;
                }

		        Event childEvt;
		        try
		        {
                    // On a repeat visit LinkNode only wires ancesterEvt to the node's existing
                    // first action and returns null. That null is never used, because the children
                    // branch below is skipped.
                    childEvt = LinkNode(ancesterEvt, node, nodeId, nodeNameAndItsFirstAcDic);//将该剧情节点解析展开并连入剧情图中，并返回下一个可挂载Action链的Event
		        }
		        catch(UnityException e)
		        {
			        throw new UnityException(string.Format("出问题的文件是{0},出问题的节点类型是{1},详细信息为下\n{2}", onePlot.fileName, node.className, e.Message));
		        }

                if(!nodeHasAdded)
                {
                    if(node.childrenID.Count > 0)
                    {
                        foreach(int childId in node.childrenID)//把所有的儿子节点ID统统入栈
                        {
                            LogicBaseFNode childNode;
                            if(onePlot.nodeDic.TryGetValue(childId, out childNode))
                            {
                                waitingNodeStack.Push(childNode);
                                waitingNodeIdStack.Push(childId);
                                parentEvtStack.Push(childEvt);//将该剧情节点连入图的Action链之后下一个可以挂载Action链的Event队入Stack
                            }
                            else
                            {
                                // This throw sits outside the try above, so it is not wrapped with
                                // the file name.
                                throw new UnityException(string.Format("{0} 的某个儿子节点不在字典中，儿子节点ID = {1}", node.GetType().ToString(), childId));
                            }
                        }
                    }
                    else//如果该剧情节点展开处理后没有儿子节点则将endAction挂接在它的Action链后面
                    {
                        // Each leaf adds its own trigger to mEndAc, so a plot with several leaves
                        // hooks the exit once per leaf.
                        childEvt.AddTriggeredAction(mEndAc);
                    }
                }
            }
            // Resets the tag to -1 once parsing is done.
            Action.SetFlagThatUsedForFutureAction(-1);
        }

        /// <summary>
        /// 根据剧情节点的类型，将剧情节点翻译为一串Action的方法
        /// </summary>
        /// <param name="rootEvt">父事件，即Event链从哪节点生长出来</param>
        /// <param name="node">要处理的剧情节点</param>
        /// <param name="nodeId">要处理的剧情节点的ID</param>
        /// <param name="nodeIdAndItsFirstAcDic">存放节点ID和节点对应的独占的的第一个Action的映射表</param>
        /// <returns>该剧情节点的Action链之后下一个可挂载Action链的Event（节点已连入过时返回null）</returns>
        private Event LinkNode(Event rootEvt, LogicBaseFNode node, int nodeId, Dictionary<int, Action> nodeIdAndItsFirstAcDic)
        {
            // Every branch must create the node's first action, hang it on rootEvt, record it in
            // nodeIdAndItsFirstAcDic and set childEvt. Add would throw on a duplicate id, but a
            // recorded id always returns early below.
            Event childEvt;
            Action itsFirstAc;
            // Reuse path: a node that is already built gets one more parent and yields no new
            // attach point.
            if(nodeIdAndItsFirstAcDic.TryGetValue(nodeId, out itsFirstAc))
            {
                rootEvt.AddTriggeredAction(itsFirstAc);
                return null;
            }

            if(node is StartFNode)//如果是剧情的Start节点就创建一个空Action来挂接剧本的各个节点
            {
                EmptyAction emptyAc = new EmptyAction();
                rootEvt.AddTriggeredAction(emptyAc);
                childEvt = emptyAc.GetEndEvent();//每一个Event对应一个Action（即只有在这个Action激活的时候才激活该Event）

                nodeIdAndItsFirstAcDic.Add(nodeId, emptyAc);
            }
            else if(node is InitNode)//Init剧情节点
            {
                // Besides linking, this node sets state that later nodes and the exit read, so its
                // values apply only to nodes linked after it in traversal order.
                InitNode initNode = node as InitNode;

                EmptyAction emptyAc = new EmptyAction();
                rootEvt.AddTriggeredAction(emptyAc);
                nodeIdAndItsFirstAcDic.Add(nodeId, emptyAc);

                // Join point of this node. Every role's idle animation start and the camera
                // action's end trigger it, and the node's children hang on its end event.
                EmptyAction tmpEmptyAc = new EmptyAction();

                mBaseFightSpotIdx = initNode.initPos;
                mSayTipTimeFactor = initNode.sayTipTimeFactor;
                runningAfterPlot = initNode.initRun;
                ((EnterOrExitStoryLineAction)mEndAc).fadeDown = initNode.fadeWhenEnd;
                ((EnterOrExitStoryLineAction)mEndAc).willChangeLightMap = initNode.willChangeLightMap;
                ((EnterOrExitStoryLineAction)mEndAc).destLightMapIdx = initNode.destLightMapIdx;
                ((EnterOrExitStoryLineAction)mEndAc).destSkyBoxName = initNode.destSkyBoxName;

                //将该剧情所有涉及的角色摆放到正确的位置（将它们的Action挂到emptyAc的结束Event上）
                foreach(RolePosNode rolePosNode in initNode.targetList)
                {
                    // For an extern id not seen before, this also allocates and records a remapped
                    // id.
                    RoleID externRoleId = GetRoleID(rolePosNode.id);
                    int actorExternId = GetActorId(externRoleId);

                    MoveRoleAction moveAc = new MoveRoleAction();
                    moveAc.actorId = actorExternId;
                    moveAc.moveRoleMode = MoveRoleMode.Instant;
                    moveAc.fightSpotIdx = mBaseFightSpotIdx;
                    // Only BattlePos and WorldPos set posMode; any other mode leaves its default.
                    switch(rolePosNode.posMode)
                    {
                        case SanGuo.Plot.RolePosNode.PosMode.BattlePos:
                        {
                            moveAc.posMode = RolePosMode.BattlePos;

                            moveAc.battlePos = GetBattlePos(rolePosNode.battlePos);
                        }
                        break;
                        case SanGuo.Plot.RolePosNode.PosMode.WorldPos:
                        {
                            moveAc.posMode = RolePosMode.WorldPos;
                            moveAc.worldPos = rolePosNode.worldPos;
                        }
                        break;
                    }
                    // Placement chain per role: an instant move, then an instant rotation, then a
                    // non-crossfaded Idle, each started by the previous action's end.
                    emptyAc.GetEndEvent().AddTriggeredAction(moveAc);

                    ChangeRoleRotationAction changeRotationAc = new ChangeRoleRotationAction();
                    changeRotationAc.actorId = actorExternId;
                    changeRotationAc.angle = rolePosNode.angle;
                    changeRotationAc.isInstant = true;
                    moveAc.GetEndEvent().AddTriggeredAction(changeRotationAc);

                    UnLoopAnimAction idleAnimAc = new UnLoopAnimAction();
                    idleAnimAc.actorId = actorExternId;
                    idleAnimAc.anim = "Idle";
                    idleAnimAc.isCross = false;
                    changeRotationAc.GetEndEvent().AddTriggeredAction(idleAnimAc);

                    idleAnimAc.GetStartEvent().AddTriggeredAction(tmpEmptyAc);
                }

                // Camera data is loaded while the graph is built, before the action that plays it
                // exists.
                StoryCamDataMgr.Instance.Load(initNode.cameraResID);
                ExecuteStoryCameraAction executeCameraAc = new ExecuteStoryCameraAction();
                executeCameraAc.camResId = initNode.cameraResID;
                // The camera resolves plot role ids at run time through the same mapping the nodes
                // use.
                executeCameraAc.getActorIdFromOrgRoleIdDel = GetActorIdFromOrgRoleId;
                // The camera runs alongside the role placement, since both are started by
                // emptyAc's end.
                emptyAc.GetEndEvent().AddTriggeredAction(executeCameraAc);

                executeCameraAc.GetEndEvent().AddTriggeredAction(tmpEmptyAc);

                childEvt = tmpEmptyAc.GetEndEvent();
            }
            else if(node is TipsNode)//弹出文字节点
            {
                TipsNode tipsNode = node as TipsNode;

                RoleID externRoleId = GetRoleID(tipsNode.id);
                int actorExternId = GetActorId(externRoleId);

                ShowSayTipAction showSayTipAc = new ShowSayTipAction();
                showSayTipAc.actorId = actorExternId;
                // Text comes from the language table by the node's key.
                showSayTipAc.text = Game.GetLanguageByKey(tipsNode.lanID);
                // Display time is the node's showTime scaled by the InitNode's say-tip time factor.
                showSayTipAc.timeSpan = tipsNode.showTime*mSayTipTimeFactor;
                rootEvt.AddTriggeredAction(showSayTipAc);
                childEvt = showSayTipAc.GetShowFinishEvent();//跟通常的单链Action不一样，显示冒泡要按显示和消退分为两个Event，因为下一个节点要在显示结束才真正触发
                
                nodeIdAndItsFirstAcDic.Add(nodeId, showSayTipAc);
            }
            else if(node is AnimationNode)//演武将动作节点
            {
                AnimationNode animNode = node as AnimationNode;

                RoleID externRoleId = GetRoleID(animNode.id);
                int actorExternId = GetActorId(externRoleId);

                UnLoopAnimAction unLoopAnimAc = new UnLoopAnimAction();
                unLoopAnimAc.actorId = actorExternId;
                unLoopAnimAc.anim = animNode.anim;
                // With endPlayIdle set, the actor returns to Idle after the one-shot animation.
                if(animNode.endPlayIdle)
                {
                    unLoopAnimAc.willPlayAnimAfterUnLoopAnimFinish = true;
                    unLoopAnimAc.animThatPlayAfterUnLoopAnimFinish = "Idle";
                }
                else
                {
                    unLoopAnimAc.willPlayAnimAfterUnLoopAnimFinish = false;
                }
                rootEvt.AddTriggeredAction(unLoopAnimAc);
                childEvt = unLoopAnimAc.GetEndEvent();//PlayUnLoopAnimAction其实是个连动作，所有肯定有End事件

                nodeIdAndItsFirstAcDic.Add(nodeId, unLoopAnimAc);
            }
            else if(node is MoveNode)//将演武将位移的剧情节点
            {
                MoveNode moveNode = node as MoveNode;

                RoleID externRoleId = GetRoleID(moveNode.id);
                int actorExternId = GetActorId(externRoleId);

                MoveRoleAction moveAc = new MoveRoleAction();
                moveAc.actorId = actorExternId;
                // Both battlePos and worldPos are always copied; posMode is set separately below.
                moveAc.battlePos = GetBattlePos(moveNode.battlePos);
                moveAc.fightSpotIdx = mBaseFightSpotIdx;
                // Flash maps to an instant move and Run to a running move at moveNode.speed. Any
                // other mode leaves the default.
                switch(moveNode.moveMode)
                {
                    case SanGuo.Plot.MoveNode.MoveMode.Flash:
                    {
                        moveAc.moveRoleMode = MoveRoleMode.Instant;
                    }
                    break;
                    case SanGuo.Plot.MoveNode.MoveMode.Run:
                    {
                        moveAc.moveRoleMode = MoveRoleMode.Run;
                    }
                    break;
                }
                switch(moveNode.posMode)
                {
                    case SanGuo.Plot.MoveNode.PosMode.BattlePos:
                    {
                        moveAc.posMode = RolePosMode.BattlePos;
                    }
                    break;
                    case SanGuo.Plot.MoveNode.PosMode.WorldPos:
                    {
                        moveAc.posMode = RolePosMode.WorldPos;
                    }
                    break;
                }
                moveAc.speed = moveNode.speed;
                moveAc.worldPos = moveNode.worldPos;
                rootEvt.AddTriggeredAction(moveAc);
                childEvt = moveAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, moveAc);
            }
            else if(node is RotationNode)//将演武将转身的剧情节点
            {
                RotationNode rotationNode = node as RotationNode;
                
                RoleID externRoleId = GetRoleID(rotationNode.id);
                int actorExternId = GetActorId(externRoleId);

                ChangeRoleRotationAction changeRotationAc = new ChangeRoleRotationAction();
                changeRotationAc.actorId = actorExternId;
                changeRotationAc.angle = rotationNode.angle;
                // A non-smooth rotation snaps at once.
                changeRotationAc.isInstant = !rotationNode.smooth;
                rootEvt.AddTriggeredAction(changeRotationAc);
                childEvt = changeRotationAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, changeRotationAc);
            }
            else if(node is TimeDelayNode)//将插入延时的剧情节点
            {
                TimeDelayNode timeDelayNode = node as TimeDelayNode;

                DelayAction delayAc = new DelayAction(timeDelayNode.delayTime);
                rootEvt.AddTriggeredAction(delayAc);
                childEvt = delayAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, delayAc);
            }
            else if(node is CameraNode)//将要控制摄像机的剧情节点
            {
                CameraNode camNode = node as CameraNode;

                // Loaded again for each camera node, at build time.
                StoryCamDataMgr.Instance.Load(camNode.cameraResID);
                ExecuteStoryCameraAction executeCameraAc = new ExecuteStoryCameraAction();
                executeCameraAc.camResId = camNode.cameraResID;
                executeCameraAc.getActorIdFromOrgRoleIdDel = GetActorIdFromOrgRoleId;
                rootEvt.AddTriggeredAction(executeCameraAc);
                childEvt = executeCameraAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, executeCameraAc);
            }
            else if(node is EffectNode)//将要播放特效的剧情节点
            {
                EffectNode effectNode = node as EffectNode;

                RoleID actorExternId = GetRoleID(effectNode.personID);
                int actorId = GetActorId(actorExternId);
                Action firstAc;
                // The node's children hang on the effect tree's join action, not on its first
                // action.
                childEvt = CreateEffectActionTree(rootEvt, effectNode.effectName, actorId, effectNode.worldPos, out firstAc);
                // The effect name is recorded for the battle player and in effectIdDic, which
                // keeps each name only once.
                BattlePlayer.RecordEffectAssetId(effectNode.effectName);

                if(!effectIdDic.ContainsKey(effectNode.effectName))
                {
                    effectIdDic.Add(effectNode.effectName, 0);
                }
                
                nodeIdAndItsFirstAcDic.Add(nodeId, firstAc);
            }
            else if(node is StopEffectNode)//停止播放特效的剧情节点
            {
                StopEffectNode stopEffectNode = node as StopEffectNode;
                RoleID actorExternId = GetRoleID(stopEffectNode.personID);
                int actorId = GetActorId(actorExternId);
                Action firstAc;
                // Returns the first action's end, so the node's children start without waiting for
                // the stop actions.
                childEvt = CreateStopActorEffectActionTree(rootEvt, actorId, stopEffectNode.actorEffectId, out firstAc);

                nodeIdAndItsFirstAcDic.Add(nodeId, firstAc);
            }
            else if(node is ChangeScreenNode)//变黑变白的剧情节点
            {
                ChangeScreenNode changeColorNode = node as ChangeScreenNode;

                // toBlack chooses the fade direction and durTime its length. With
                // effectByTimeScale false, the fade is set not to follow the game's time scale.
                MakeCameraFadeAction makeCameraChangeColorAc = new MakeCameraFadeAction();
                makeCameraChangeColorAc.fadeToDark = changeColorNode.toBlack;
                makeCameraChangeColorAc.fadeTime = changeColorNode.durTime;
                makeCameraChangeColorAc.effectByTimeScale = false;
                rootEvt.AddTriggeredAction(makeCameraChangeColorAc);
                childEvt = makeCameraChangeColorAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, makeCameraChangeColorAc);
            }
            else if(node is ChangeLightMapNode)
            {
                ChangeLightMapNode changelightMapNode = node as ChangeLightMapNode;
                
                ChangeLightMapAction changelightMapAc = new ChangeLightMapAction();
                changelightMapAc.lightMapIndex = changelightMapNode.lightMapIndex;
                changelightMapAc.skyBoxName = changelightMapNode.skyBoxName;

                rootEvt.AddTriggeredAction(changelightMapAc);
                childEvt = changelightMapAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, changelightMapAc);
            }
            else if(node is BkgMusicNode)
            {
                BkgMusicNode bkgMusicNode = node as BkgMusicNode;

                PlayBkgMusicAction playBkgMusicAc = new PlayBkgMusicAction();
                playBkgMusicAc.musicId = bkgMusicNode.musicId;
                // Music and sound ids share soundIdDic.
                if(!soundIdDic.ContainsKey(bkgMusicNode.musicId))
                {
                    soundIdDic.Add(bkgMusicNode.musicId, 0);
                }

                rootEvt.AddTriggeredAction(playBkgMusicAc);
                childEvt = playBkgMusicAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, playBkgMusicAc);
            }
            else if(node is SoundNode)
            {
                SoundNode soundNode = node as SoundNode;

                // Sound settings are copied from the node unchanged.
                PlayPlotSoundAction playSoundAc = new PlayPlotSoundAction();
                playSoundAc.soundId = soundNode.soundId;
                playSoundAc.is3D = soundNode.is3D;
                playSoundAc.volume = soundNode.volume;
                playSoundAc.channel = soundNode.channel;
                playSoundAc.delay = soundNode.delay;
                if(!soundIdDic.ContainsKey(soundNode.soundId))
                {
                    soundIdDic.Add(soundNode.soundId, 0);
                }

                rootEvt.AddTriggeredAction(playSoundAc);
                childEvt = playSoundAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, playSoundAc);
            }
            else
            {
                // An unknown node class still gets an empty action so its children stay reachable;
                // only an error is logged.
                Debug.LogError("有剧情节点不识别");
                EmptyAction emptyAc = new EmptyAction();
                rootEvt.AddTriggeredAction(emptyAc);
                childEvt = emptyAc.GetEndEvent();

                nodeIdAndItsFirstAcDic.Add(nodeId, emptyAc);
            }

            return childEvt;
        }
        
        /// <summary>
        /// 创建将要播放特效的剧情节点所需的ActionTree的方法
        /// </summary>
        /// <param name="rootEvt">该Action树的父Event</param>
        /// <param name="actorEffectId">演员身上要播放的特效的ID</param>
        /// <param name="actorId">演员的ID</param>
        /// <param name="destPos">播放特效的世界坐标</param>
        /// <param name="firstAc">该Action树的第一个Action，用于记到新生成的剧情图的节点到第一个Action的映射表里</param>
        /// <returns>所有子特效播放结束后激活的Event</returns>
        protected Event CreateEffectActionTree(Event rootEvt, string actorEffectId, int actorId, Vector3 destPos, out Action firstAc)
        {
            // Layout: an empty first action; at its end, the effect sound, a join action, and each
            // sub-effect after its configured triggerTime. Every sub-effect's end also triggers
            // the join action, whose end event is returned. With an empty sub-effect array, only
            // the direct link from firstAc triggers the join.
            firstAc = new EmptyAction();
            rootEvt.AddTriggeredAction(firstAc);

            PlayEffectSoundAction playEffectSoundAc = new PlayEffectSoundAction();
            playEffectSoundAc.bigEffectId = actorEffectId;
            firstAc.GetEndEvent().AddTriggeredAction(playEffectSoundAc);

            EmptyAction emptyAc = new EmptyAction();
            firstAc.GetEndEvent().AddTriggeredAction(emptyAc);

            ActorEffectCfg actorEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);
            // A config without a sub-effect array aborts with the effect name as the message,
            // which AnalysisOnePlot then wraps with the file name and node class.
            if(actorEffectCfg.subEffectInfoArr == null)
            {
                throw new UnityException(actorEffectId);
            }
            ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = actorEffectCfg.subEffectInfoArr;
            foreach(ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
            {
                EffectAction subEffectAc = new EffectAction();
                subEffectAc.effectId = subEffectInfo.subEffectAssetId;
                // Each sub-effect is placed at destPos for the given actor, may run more than once
                // on one actor, and uses a scene-effect rotation of 0.
                subEffectAc.battleEffectInfo.onlyRunOneInOneActor = false;
                subEffectAc.battleEffectInfo.actorId = actorId;
                subEffectAc.battleEffectInfo.useDestPos = true;
                subEffectAc.battleEffectInfo.destPos = destPos;
                subEffectAc.battleEffectInfo.rotAngleWhenSceneEffect = 0f;
                subEffectAc.battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                subEffectAc.battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                firstAc.GetEndEvent().AddTriggeredAction(subEffectAc, subEffectInfo.effectStartConfig.triggerTime, true);
                subEffectAc.GetEndEvent().AddTriggeredAction(emptyAc);
            }

            return emptyAc.GetEndEvent();
        }
        
        /// <summary>
        /// 创建将要停止特效播放的剧情节点所需的ActionTree的方法
        /// </summary>
        /// <param name="rootEvt">该Action树的父Event</param>
        /// <param name="actorId">演员的ID</param>
        /// <param name="actorEffectId">演员身上要停止的特效的ID</param>
        /// <param name="firstAc">该Action树的第一个Action，用于记到新生成的剧情图的节点到第一个Action的映射表里</param>
        /// <returns>第一个Action的结束Event</returns>
        protected Event CreateStopActorEffectActionTree(Event rootEvt, int actorId, string actorEffectId, out Action firstAc)
        {
            // Hangs one stop action for every sub-effect asset of the named effect on actorId. All
            // of them hang on the first action's end.
            firstAc = new EmptyAction();
            rootEvt.AddTriggeredAction(firstAc);

            ActorEffectCfg actorEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);
            ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = actorEffectCfg.subEffectInfoArr;
            foreach(ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
            {
                StopEffectAction stopEffectAc = new StopEffectAction();
                stopEffectAc.actorId = actorId;
                stopEffectAc.effectId = subEffectInfo.subEffectAssetId;

                firstAc.GetEndEvent().AddTriggeredAction(stopEffectAc);
            }

            return firstAc.GetEndEvent();
        }
        
        /// <summary>
        /// 将可能出现的新生成的演员摆放到战场上的方法（目前没有使用）
        /// </summary>
        /// <param name="rootEvt">该Action树的父Event</param>
        /// <param name="onePlot">要处理的剧情</param>
        /// <returns>目前总是返回null</returns>
        private Event CreatePlaceBattleActorActions(Event rootEvt, OnePlot onePlot)
        {
            return null;
        }
        
        /// <summary>
        /// Given to camera actions as a delegate. It goes through GetRoleID, so an extern id that
        /// only the camera names is still remapped and recorded.
        /// </summary>
        private int GetActorIdFromOrgRoleId(SanGuo.Plot.RoleID orgRoleId)
        {
            return GetActorId(GetRoleID(orgRoleId));
        }

        /// <summary>
        /// In Battle mode, looks up the actor standing at the camp and grid: Self reads report 0,
        /// other camps read mReportIdx. For example, with mReportIdx 2, Enemy grid 4 reads report
        /// 2, while Self grid 4 reads report 0. A missing position or an unknown mode throws. In
        /// Extern mode the remapped id is returned as is.
        /// </summary>
        private int GetActorId(RoleID roleId)
        {
            int actorId;
            switch(roleId.mode)
            {
                case RoleID.Mode.Battle:
                    {
                        ReportBattlePos reportBattlePos;
                        if(roleId.battlePos.camp == Camp.Self)
                        {
                            reportBattlePos = mReportBattlePosHashArr.GetReportBattlePos(0, roleId.battlePos.camp, roleId.battlePos.gridNumber);
                        }
                        else
                        {
                            reportBattlePos = mReportBattlePosHashArr.GetReportBattlePos(mReportIdx, roleId.battlePos.camp, roleId.battlePos.gridNumber);
                        }

                        if(reportBattlePos == null)
                        {
                            throw new UnityException("wrong!");
                        }
                        actorId = reportBattlePos.actorId;
                    }
                    break;
                case RoleID.Mode.Extern:
                    {
                        actorId = roleId.newExternId;
                    }
                    break;
                default:
                    {
                        throw new UnityException("wrong!");
                    }
            }

            return actorId;
        }

        /// <summary>
        /// Converts a plot role id into a battle RoleID. Extern id 0 always means the main actor
        /// and is never recorded. Any other extern id is remapped once per plot and reused
        /// afterwards.
        /// </summary>
        private RoleID GetRoleID(SanGuo.Plot.RoleID orgRoleId)
        {
            RoleID externRoleId = new RoleID();
            switch(orgRoleId.mode)
            {
                case SanGuo.Plot.RoleID.Mode.Battle:
                    {
                        externRoleId.mode = RoleID.Mode.Battle;
                        externRoleId.battlePos = GetBattlePos(orgRoleId.battlePos);

                    }
                    break;
                case SanGuo.Plot.RoleID.Mode.Extern:
                    {
                        externRoleId.mode = RoleID.Mode.Extern;
                        externRoleId.oldExternId = orgRoleId.externID;

                        if(orgRoleId.externID == 0)
                        {
                            externRoleId.newExternId = mMainActorId;
                        }
                        else if(mStoryLineOldAndNewExternIdDic.ContainsKey(externRoleId.oldExternId))
                        {
                            externRoleId.newExternId = mStoryLineOldAndNewExternIdDic[externRoleId.oldExternId];
                        }
                        else
                        {
                            // The plot id is kept if it is not a key of mBattleActorIdDic. For
                            // example, 5 stays 5 when free; if 5 is taken, ids from
                            // Util.rand.Next(10000, 15000) are drawn until one is neither a key nor
                            // an id already given to another plot role.
                            externRoleId.newExternId = externRoleId.oldExternId;
                            while(mBattleActorIdDic.ContainsKey(externRoleId.newExternId) || storyLineNewAndOldExternIdDic.ContainsKey(externRoleId.newExternId))
                            {
                                externRoleId.newExternId = Util.rand.Next(10000, 15000);
                            }
                            
                            // Both directions are recorded, so later references to the same plot
                            // id get the same actor.
                            storyLineNewAndOldExternIdDic[externRoleId.newExternId] = externRoleId.oldExternId;
                            
                            mStoryLineOldAndNewExternIdDic[externRoleId.oldExternId] = externRoleId.newExternId;
                        }
                    }
                    break;
            }
            return externRoleId;
        }

        /// <summary>
        /// Copies the grid index unchanged and maps the plot camp to the battle camp. A camp other
        /// than Self or Enemy leaves the default.
        /// </summary>
        private BattlePos GetBattlePos(SanGuo.Plot.BattlePos orgBattlePos)
        {
            BattlePos battlePos = new BattlePos();
            switch(orgBattlePos.camp)
            {
                case SanGuo.Plot.BattlePos.Camp.Self:
                    {
                        battlePos.camp = Camp.Self;
                    }
                    break;
                case SanGuo.Plot.BattlePos.Camp.Enemy:
                    {
                        battlePos.camp = Camp.Enemy;
                    }
                    break;
            }
            battlePos.gridNumber = orgBattlePos.gridIndex;
            return battlePos;
        }
    }
}
