namespace Battle
{
    /// <summary>
    /// An extra parent event handed into an action-tree builder (anotherParentEvt) and the end
    /// event it hands back (endEvt).
    /// </summary>
    public class InOutParamEndEvent
    {
        public Event anotherParentEvt;
        public Event endEvt;
    }
}
