/*
 * Kinds of entry in the camp instruction list (CampInstructionItem).
 */
public enum CampRankType
{
    Reward = 1,
    Tips = 2,
    Title = 3,
    ScoreReward = 4,
}
