namespace Assets.Scripts.View.UI.Hero
{
    public interface IHeroUpStar
    {
        /// <summary>
        /// 更新星级
        /// </summary>
        void UpHeroStar(ulong id, byte star);

        /// <summary>
        /// 当前是否可以提升星级
        /// </summary>
        /// <param name="star"></param>
        /// <returns></returns>
        bool StarUpgradeBl(byte star,int tid,int level);
    }
}
