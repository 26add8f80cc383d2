/*
 * Pairs an end event and a finish event for one effect; the parameterless constructor leaves both
 * null.
 */
namespace Battle
{
    public class EffectEvtGrp//特效的开始，结束中的事件
    {
        public Event endEvt;
        public Event finishEvt;

        public EffectEvtGrp()
        {
            this.endEvt = null;
            this.finishEvt = null;
        }

        public EffectEvtGrp(Event theEndEvt, Event theFinishEvt)
        {
            this.endEvt = theEndEvt;
            this.finishEvt = theFinishEvt;
        }
    }
}
