/// <summary>
/// A shop item's cost currency, by the coin id the tables use for it (the cost type is looked up
/// in the Coin table).
/// </summary>
public enum ShopMoneyType
{
    SMT_DIAMOND = PlayerProxy.CoinType.DIAMOND,
    SMT_GOLD = PlayerProxy.CoinType.GOLD,
    SMT_EXPLOIT = PlayerProxy.CoinType.EXPLOIT,
    SMT_HONOUR = PlayerProxy.CoinType.HONOUR,
    SMT_JADE = PlayerProxy.CoinType.JADE,
    SMT_NATION = PlayerProxy.CoinType.NATION_CONTRIBUTE,
    SMT_GONG = PlayerProxy.CoinType.GONG,
}
