namespace Battle
{
    /// <summary>
    /// 摄像机变动时
    /// 缓入
    /// 缓入缓出
    /// 匀速
    /// </summary>
    public enum BattleCameraChangeFocusMode
    {
        EaseInEaseOut,
        EaseOut,
        Constant
    }
}
