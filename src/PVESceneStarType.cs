/*
 * Star counts of a PVE scene.
 */
public enum PVESceneStarType
{
    STAR_3 = 3,
}
