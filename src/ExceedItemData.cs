/*
 * One material of a hero breakthrough: the item, its icon, how many are needed (sum) and how many
 * are held (maxSum).
 */
public class ExceedItemData
{
    public int tid;
    public string icon = string.Empty;
    public int sum;
    public int maxSum;
}
