namespace Assets.Scripts.View.UI.Hero 
{
    public interface IHeroUpLevel 
    {
        /// <summary>
        /// 更新等级
        /// </summary>
        void UpHeroLevel(ulong id, uint lv, uint exp);

        bool HeroLevelUpBl(int lv, SanGuo.DB.Hero hero, int curExp);

        /// <summary>
        /// 当前英雄最大经验数
        /// </summary>
        /// <param name="hero"></param>
        /// <returns></returns>
        int HeroLevelExpMax(SanGuo.DB.Hero hero, int lv);

        /// <summary>
        /// 当前英雄所需要的差值经验数
        /// </summary>
        /// <param name="hero"></param>
        /// <returns></returns>
        int HeroLevelExpDiff(int maxExp,int exp);
    }
}
