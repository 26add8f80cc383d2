/*
 * ArenaBase row ids whose Value holds the zone id of each ranked arena board. The rank window asks
 * for the same boards by these rows (categories 5, 6, 9, 7 and 8), and RankProxy matches a zone
 * ranking reply to its board by them.
 */
public static class ArenaID
{
    public static class Arena
    {
        public const int RESOURCE = 37;
        public const int CHALLENGE = 33;
        public const int LEADERCITY = 34;
        public const int LEADERCITYPREVIOUS = 35;
        public const int CHALLENGE_RECORD = 36;
    }
}
