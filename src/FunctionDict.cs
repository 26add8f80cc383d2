/*
 * Row ids of the RoleBase and RecruitBase config tables that HeroRecruitProxy reads.
 * Magical_Box (the magic box voucher item id) and Voucher_ID (the one-draw recruit voucher item
 * id) are the rows MagicalBoxOneComp and MainSceneWndComponent read for the same values. The
 * tables and the code name no row for Silver (the magic box silver pool) and Open_Level (the
 * recruit open level); their ids are kept clear of the rows the client reads elsewhere.
 */
public static class FunctionDict
{
    public enum RoleBase
    {
        Magical_Box = 222,
        Silver = 901,
    }

    public enum Recruit
    {
        Voucher_ID = 20,
        Open_Level = 901,
    }
}
