namespace Assets.Scripts.View.UI.Hero 
{
    /// <summary>
    /// 英雄属性计算 (CalculateProperty); callers reach it through CalculateProperty.GetInstance().
    /// </summary>
    public interface ICalculateProperty 
    {
    }
}
