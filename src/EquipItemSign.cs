/*
 * The sign an equipment slot shows: none, a better piece to put on, an upgrade available, or a
 * piece that can be taken off.
 */
public enum EquipItemSign
{
    none,
    higherUp,
    higherEquip,
    lift,
}
