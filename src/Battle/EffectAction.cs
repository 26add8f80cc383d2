namespace Battle
{
    /// <summary>
    /// Plays one effect on an actor (or at a point) as battleEffectInfo describes. A forever
    /// effect stays on the actor, recorded, until it is stopped; the end event fires at once for
    /// it and after its life time for the others.
    /// </summary>
    public class EffectAction : SceneAction
    {
        public string effectId;
        public BattleEffectInfo battleEffectInfo = new BattleEffectInfo();

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onEffectFinish(object userData)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            int actorId = battleEffectInfo.actorId;
            if (battleEffectInfo.onlyRunOneInOneActor)
            {
                System.Collections.Generic.List<string> running = battleSceneSys.GetActorEffectList(actorId);
                if (running != null && running.Contains(effectId))
                {
                    NotifyActionEventHappen(GetEndEvent());
                    return;
                }
            }
            EffectStartConfig startCfg = battleEffectInfo.effectStartCfg;
            if (startCfg != null && startCfg.isForever)
            {
                battleSceneSys.AddActorEffect(actorId, effectId);
                ForeverActorEffectIdRecorder.Instance.Record(actorId, effectId);
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            float lifeTime = startCfg != null ? startCfg.lifeTime : 0f;
            if (lifeTime <= 0f)
            {
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            battleSceneSys.AddActorEffect(actorId, effectId);
            string id = effectId;
            Timer.Instance.StartDelay(lifeTime, true, delegate (object userData)
            {
                battleSceneSys.RemoveActorEffect(actorId, id);
                onEffectFinish(userData);
            });
        }
    }
}
