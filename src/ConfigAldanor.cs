/*
 * Promotion activity ids (keys of PromotionsProxy.PromotionISOpenDic) the limited recruit window
 * switches off when its activity ends. The data names no id for the limited recruit activity;
 * ACITVEID is kept clear of the activity ids the client reads elsewhere.
 */
public static class ConfigAldanor
{
    public enum PROMOTION_FUNCTION
    {
        ACITVEID = 90001,
    }
}
