namespace SanGuo.Battle
{
    /// <summary>
    /// The client's running state of one report unit during playback: the report gives the start
    /// values, the battle stages change hp, anger and the status flags as the actions are built.
    /// </summary>
    public class UnitEX
    {
        /// <summary>
        /// Same values as the report's Unit.eType.
        /// </summary>
        public enum UnitType
        {
            Actor = 1,
            Hero = 2,
            Monster = 3,
            Npc = 4
        }

        public uint uid;
        public UnitType unitType;
        public string model;
        public uint skinID;
        public uint level;

        public int hp;
        public int hpMax;
        public int absorbHP;
        public int anger;
        public int maxAnger;
        public int minAngerForAngerSkill;

        public bool isSelf;
        public int pos;
        public int posBeforeGuardIfIsGuarder;
        public bool isDead;
        public bool isBrave;
        public bool isDizzy;
        public bool isGuard;
        public bool isGuarder;

        public UnitEX() { }
    }
}
