/*
 * Session id of the mine camp formation-info request, so CampResProxy knows the answer is its own.
 */
public enum SessionIdConstDefind
{
    CAMPMINEGROUND = 0x7E0145,
}
