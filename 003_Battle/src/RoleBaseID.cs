/*
 * Rows of the RoleBase table.
 */
public enum RoleBaseID
{
    ROLE_ID_SWEEP_LEVEL = 1,
    FIDT_9ARM_SYSTEM = 2, // the arms system's opening row (LimitRecruitWndComponent); no data names its id
}
