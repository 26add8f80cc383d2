namespace Battle
{
    /// <summary>
    /// Switches the scene's light map and sky box.
    /// </summary>
    public class ChangeLightMapAction : SceneAction
    {
        public int lightMapIndex;
        public string skyBoxName;

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.ChangeLightMap(lightMapIndex, skyBoxName);
        }
    }
}
