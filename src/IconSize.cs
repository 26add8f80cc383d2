/*
 * Frame style of an icon made by ResourceManager.GetIconByKey: the thick frame is the default,
 * the fine one is used in lists and small slots.
 */
public enum IconSize
{
    Thick,
    Fine,
}
