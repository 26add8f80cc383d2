/*
 * Fixed values GetStarSweepWndComponent passes to ResourceManager.GetIconByKey; Level is the
 * depth of the reward icons, the depth most icons are made at.
 */
public enum BaseProperty
{
    Level = 10,
}
