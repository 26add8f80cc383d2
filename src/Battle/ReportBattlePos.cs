using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// The actor that stands on a grid in one report.
    /// </summary>
    public class ReportBattlePos
    {
        public int actorId;
    }

    /// <summary>
    /// Who stands where in each report of a battle: by report index, camp and grid.
    /// </summary>
    public class ReportBattlePosHashArr
    {
        private Dictionary<long, ReportBattlePos> mPosDic = new Dictionary<long, ReportBattlePos>();

        private static long Key(int reportIdx, Camp camp, int gridNumber)
        {
            return ((long)reportIdx << 32) | ((long)(int)camp << 16) | (long)(ushort)gridNumber;
        }

        public void SetReportBattlePos(int reportIdx, Camp camp, int gridNumber, int actorId)
        {
            ReportBattlePos pos = new ReportBattlePos();
            pos.actorId = actorId;
            mPosDic[Key(reportIdx, camp, gridNumber)] = pos;
        }

        /// <summary>
        /// null when nobody stands there.
        /// </summary>
        public ReportBattlePos GetReportBattlePos(int reportIdx, Camp camp, int gridNumber)
        {
            ReportBattlePos pos;
            mPosDic.TryGetValue(Key(reportIdx, camp, gridNumber), out pos);
            return pos;
        }
    }
}
