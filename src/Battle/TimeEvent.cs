namespace Battle
{
    /// <summary>
    /// A named moment of an animation or effect, in seconds from its start (for example the
    /// "AtkHit1" moment of an attack animation, when the first hit lands).
    /// </summary>
    [System.Serializable]
    public class TimeEvent
    {
        public string timeEventId;
        public float timeSinceStart;
    }
}
