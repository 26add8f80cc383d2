namespace Battle
{
    /// <summary>
    /// Base of the actions that act on the battle scene (actors, camera, effects) through
    /// BattleSceneSys.
    /// </summary>
    public abstract class SceneAction : Action
    {
    }
}
