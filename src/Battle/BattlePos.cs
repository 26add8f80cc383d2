namespace Battle
{
    /// <summary>
    /// A grid of a camp's formation.
    /// </summary>
    public class BattlePos
    {
        public Camp camp;
        public int gridNumber;
    }
}
