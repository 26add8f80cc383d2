/*
 * Rows of the RoleBase table.
 */
public enum RoleBaseID
{
    ROLE_ID_SWEEP_LEVEL = 3, // the campaign sweep's opening level; row 1 is the role's level cap (ROLE_BASE_DB)
    FIDT_9ARM_SYSTEM = 2, // the arms system's opening row (LimitRecruitWndComponent); no data names its id
}
