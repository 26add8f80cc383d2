/*
 * Values of the ItemSave column of the Item table.
 */
public enum EItemKind
{
    Item_HeroDebris = 1,
}
