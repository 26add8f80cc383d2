/*
 * Depths CampInstructionItem (achievement) and CampRankItem (arenarank) pass to
 * ResourceManager.GetIconByKey for their reward and head icons: the depth most list icons are
 * made at.
 */
public enum careerMode
{
    achievement = 10,
    arenarank = 10,
}
