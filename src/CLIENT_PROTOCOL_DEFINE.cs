/// <summary>
/// Holds fixed length limits for protocol text fields as constants, so no instance is needed.
/// </summary>
public class CLIENT_PROTOCOL_DEFINE
{
    public const int MAX_USER_NAME = 65;
    public const int MAX_USER_NICK = 33;
    public const int MAX_USER_PWD = 49;
    public const int MAX_INVITE_NUM = 17;
    public const int MAX_EMAIL_LENGTH = 65;
    public const int MAX_GUILD_NAME = 32;
}
