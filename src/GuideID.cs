/*
 * Guide ids (GuideSubStep.GuideID) that screens test the current forced step against.
 */
public static class GuideID
{
    public const int GUIDE_101101 = 101101;
}
