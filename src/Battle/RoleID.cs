namespace Battle
{
    /// <summary>
    /// A story role as the battle knows it: a unit on a battle position, or an extern actor of the
    /// story, whose plot id (oldExternId) is mapped to an actor id not used by the battle
    /// (newExternId).
    /// </summary>
    public class RoleID
    {
        public enum Mode
        {
            Battle,
            Extern,
        }

        public Mode mode;
        public BattlePos battlePos;
        public int oldExternId;
        public int newExternId;
    }
}
