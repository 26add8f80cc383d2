/*
 * Rank list kinds a rank request names.
 */
public enum PROXY_RANK_TYPE
{
    RANK_TYPE_GUILD = 1,
}
