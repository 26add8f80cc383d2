/// <summary>
/// Sprite frame animation of the battle UI that can be restarted from its first frame (after a
/// change of framesPerSecond), keeping its loop setting.
/// </summary>
public class UISpriteAnimationEx : UISpriteAnimation
{
    public void Reset()
    {
        bool keepLoop = loop;
        PlayUIEff();
        loop = keepLoop;
    }
}
