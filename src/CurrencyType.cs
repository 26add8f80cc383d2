/*
 * The currency a confirmation is about; ArenaProxy sends it with ViewConst.ConfirmView when a
 * challenge needs gold the player lacks.
 */
public enum CurrencyType
{
    GOLD,
}
