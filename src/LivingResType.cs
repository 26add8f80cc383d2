/*
 * Camp resource kinds the guide unlocks on the camp resource screen.
 */
public enum LivingResType
{
    MINE = 1,
    MINEAIR = 2,
    CROP = 3,
}
