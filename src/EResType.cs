/*
 * The resource an exchange window opens for; HeroSceneWnd sends it with NotifConst.OPEN_COIN_WND.
 */
public enum EResType
{
    Silver,
}
