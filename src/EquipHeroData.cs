/*
 * One hero entry of the equipment screen's hero list: portrait, star (frame colour), class sprite,
 * level, the hero's uid and whether the hero is in the formation.
 */
public class EquipHeroData
{
    public ulong uid;
    public string icon;
    public int star;
    public string job;
    public int lv;
    public bool ifBattle;
}
