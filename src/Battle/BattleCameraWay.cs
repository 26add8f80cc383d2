namespace Battle
{
    /// <summary>
    /// Set when a killing blow comes from a little-wrath skill (skill type 3):
    /// the camera then follows that skill (CameraSkillId) once.
    /// </summary>
    public static class BattleCameraWay
    {
        public static bool CameraMoveSign;
        public static uint CameraSkillId;
    }
}
