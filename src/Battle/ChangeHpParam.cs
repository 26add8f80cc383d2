namespace Battle
{
    /// <summary>
    /// One hp change of an actor as the attack stages hand it to BattleAction: the hp before, the
    /// change and how it is shown (crit, parry, queued fly words).
    /// </summary>
    public class ChangeHpParam
    {
        public int actorId;
        public int originHp;
        public int maxHp;
        /// <summary>
        /// Hp change; shown as a hurt when isHurt is set.
        /// </summary>
        public int hurtVal;
        public bool isHurt;
        /// <summary>
        /// Shield (absorb) hp after the change, and how much of the change the shield took.
        /// </summary>
        public int absorbHP;
        public int deltaAbsorbHP;
        public bool isCrit;
        public bool isParry;
        public bool isMultiAtk;
        /// <summary>
        /// Fly words of one queue (queueId) are shown one after another, by queuePriority.
        /// </summary>
        public bool isQueuedShow;
        public int queueId;
        public int queuePriority;
    }
}
