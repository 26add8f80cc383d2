/*
 * Rows of the RoleBase table.
 */
public enum RoleBaseID
{
    ROLE_ID_SWEEP_LEVEL = 1,
}
