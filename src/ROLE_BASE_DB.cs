/*
 * Rows of the RoleBase table.
 */
public enum ROLE_BASE_DB
{
    EDRB_ROLE_LEVEL = 1,
}
