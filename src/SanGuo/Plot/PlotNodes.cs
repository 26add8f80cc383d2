/*
 * A battle story's plot as its plot file gives it: nodes by id from a start node, each naming its
 * children, which play after it. Roles are named by a battle position (camp and grid) or by an
 * extern id (0 is the main actor). StoryLine turns a plot into actions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SanGuo.Plot
{
    /// <summary>
    /// This class holds a grid index and a camp; it places no range on gridIndex.
    /// </summary>
    public class BattlePos
    {
        public enum Camp
        {
            /// <summary>
            /// Self is the first member and so the default, which means a new BattlePos is Self at
            /// grid 0.
            /// </summary>
            Self,
            Enemy,
        }

        public Camp camp;
        public int gridIndex;
    }

    /// <summary>
    /// mode selects which of battlePos or externID applies, yet both fields always exist; battlePos
    /// is allocated at construction, so it is never null, even in Extern mode.
    /// </summary>
    public class RoleID
    {
        public enum Mode
        {
            Battle,
            Extern,
        }

        public Mode mode;
        public BattlePos battlePos = new BattlePos();
        public int externID;
    }

    public class LogicBaseFNode
    {
        /// <summary>
        /// Every node type derives from this class, so each one carries className and childrenID.
        /// </summary>
        public string className;
        /// <summary>
        /// The entries are node ids meant as keys of OnePlot.nodeDic; this class does not check
        /// that they exist there.
        /// </summary>
        public List<int> childrenID = new List<int>();
    }

    public class OnePlot
    {
        public string fileName;
        public int startNodeID;
        /// <summary>
        /// The dictionary is keyed by node id, so it holds at most one node per id.
        /// </summary>
        public Dictionary<int, LogicBaseFNode> nodeDic = new Dictionary<int, LogicBaseFNode>();
    }

    /// <summary>
    /// StartFNode adds no fields; only its type tells it apart from the other nodes.
    /// </summary>
    public class StartFNode : LogicBaseFNode
    {
    }

    /// <summary>
    /// posMode selects between battlePos and worldPos; both are always present, and worldPos, being
    /// a Vector3 struct, starts at the origin.
    /// </summary>
    public class RolePosNode
    {
        public enum PosMode
        {
            BattlePos,
            WorldPos,
        }

        public RoleID id = new RoleID();
        public PosMode posMode;
        public BattlePos battlePos = new BattlePos();
        public Vector3 worldPos;
        public float angle;
    }

    /// <summary>
    /// Field initialisers set sayTipTimeFactor to 1 and fadeWhenEnd to true; the other fields start
    /// at 0, false or null, and targetList is allocated, so it is never null.
    /// </summary>
    public class InitNode : LogicBaseFNode
    {
        public int initPos;
        public float sayTipTimeFactor = 1f;
        public bool initRun;
        public bool fadeWhenEnd = true;
        public bool willChangeLightMap;
        public int destLightMapIdx;
        public string destSkyBoxName;
        public int cameraResID;
        public List<RolePosNode> targetList = new List<RolePosNode>();
    }

    public class TipsNode : LogicBaseFNode
    {
        public RoleID id = new RoleID();
        public string lanID;
        public float showTime;
    }

    public class AnimationNode : LogicBaseFNode
    {
        public RoleID id = new RoleID();
        public string anim;
        public bool endPlayIdle;
    }

    public class MoveNode : LogicBaseFNode
    {
        public enum MoveMode
        {
            Flash,
            Run,
        }

        /// <summary>
        /// This PosMode is a separate nested type from RolePosNode.PosMode despite having the same
        /// member names, so moving a value from one to the other needs a cast.
        /// </summary>
        public enum PosMode
        {
            BattlePos,
            WorldPos,
        }

        public RoleID id = new RoleID();
        /// <summary>
        /// Flash is the first member of MoveMode and so the default when moveMode is left unset.
        /// </summary>
        public MoveMode moveMode;
        public PosMode posMode;
        public BattlePos battlePos = new BattlePos();
        public Vector3 worldPos;
        public float speed;
    }

    public class RotationNode : LogicBaseFNode
    {
        public RoleID id = new RoleID();
        public float angle;
        public bool smooth;
    }

    public class TimeDelayNode : LogicBaseFNode
    {
        public float delayTime;
    }

    public class CameraNode : LogicBaseFNode
    {
        public int cameraResID;
    }

    public class EffectNode : LogicBaseFNode
    {
        /// <summary>
        /// The role is held in personID rather than id, unlike the other role nodes, and sits
        /// beside a separate worldPos.
        /// </summary>
        public RoleID personID = new RoleID();
        public string effectName;
        public Vector3 worldPos;
    }

    public class StopEffectNode : LogicBaseFNode
    {
        public RoleID personID = new RoleID();
        /// <summary>
        /// The effect to stop is named by a string id here, while EffectNode names the effect it
        /// plays by effectName.
        /// </summary>
        public string actorEffectId;
    }

    public class ChangeScreenNode : LogicBaseFNode
    {
        public bool toBlack;
        /// <summary>
        /// durTime is a float with no unit fixed by this class.
        /// </summary>
        public float durTime;
    }

    public class ChangeLightMapNode : LogicBaseFNode
    {
        public int lightMapIndex;
        public string skyBoxName;
    }

    public class BkgMusicNode : LogicBaseFNode
    {
        public int musicId;
    }

    public class SoundNode : LogicBaseFNode
    {
        public int soundId;
        public bool is3D;
        /// <summary>
        /// volume defaults to 1 through its initialiser, while is3D, channel and delay start at
        /// false and 0.
        /// </summary>
        public float volume = 1f;
        public int channel;
        public float delay;
    }
}
