/// <summary>
/// Holds an integer Weight, which is freely settable with no range check.
/// </summary>
public class RandomObject
{
    private int weight;

    public int Weight
    {
        get { return weight; }
        set { weight = value; }
    }

}
