/*
 * The formation summary line: total fight power, the heroes placed and the most allowed, and the
 * language key of the limit text.
 */
public class EmbattleLabelData
{
    public ulong fighting;
    public string limitLab;
    public int sum;
    public int maxSum;
}
