/// <summary>
/// An Advert is a weighted random object that also carries an integer id.
/// </summary>
public class Advert : RandomObject
{
    private int m_id;

    public int id
    {
        get { return m_id; }
        set { m_id = value; }
    }
}
