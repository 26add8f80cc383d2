/*
 * Answers of the platform SDK to an order query, which VIPProxy listens for; raised by the client
 * itself, ids from 0x7E0001 up.
 */
public static class ENUM_STD_ACTION_ID
{
    public const int STD_ACTION_ID_QUERY_ORDER_SUCCESS = 0x7E0147;
    public const int STD_ACTION_ID_QUERY_ORDER_FAIL = 0x7E0148;
}
