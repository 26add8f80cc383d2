/*
 * Stand-in for the game's servers: heroes and formations. The role's heroes
 * (HeroProxy.SendReqHeroList, answered by NGAckHeroList), one level-up (SendReqHeroLevelUp,
 * NGAckHeroLevelUp), a formation read (EmbattleProxy.SendHeroMatrixForm, NGAckMatrixFrom) and saved
 * (SendNewSaveFrom, answered with the saved formation, which EmbattleProxy reads as NGAckMatrixFrom).
 * The heroes are the role's formation units at first, the hero's uuid being its template id as the
 * client takes it. The main formation is the heroes' places (Pos 1-6, 0 for none) and the role's
 * Formation, which the fight stand-in reads, is rebuilt from it on each save; other formation types
 * are kept as they are saved. A hero's card carries the skin it wears, its rank, awakening, arms, gifts' and souls'
 * levels (HeroGrowthHandlers); a hero's arms start at level 1 with its first skill.
 * Level-up rule as the client checks it (HeroData.HeroLevelUpBl): the hero stays below the role's
 * level, and a level costs the experience it needs in exp crystals (the role's soul), one crystal
 * per CrystalExp; the shipped HeroExp rows give level L the need LevelExp * L.
 * The role's skill tree (SkillTreeProxy: SendReqRoleSkills, SendUpdateRoleSkills,
 * SendResetRoleSkills, each answered with the whole tree as NGAckGetRoleSkills): the level of each
 * tree position, the equipped slots and the unspent points; an update is taken when the points it
 * leaves are the points held less the levels it adds.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class HeroState
    {
        public uint Tid { get; set; }
        public uint Level { get; set; }
        public uint Exp { get; set; }
        public uint Star { get; set; }
        public uint Pos { get; set; }
        public uint Hp { get; set; }
        public uint Attack { get; set; }
        public uint Speed { get; set; }
        /// <summary>The skin the hero wears, 0 for its own look.</summary>
        public uint Fashion { get; set; }
        /// <summary>Its rank (HeroEvolution), awakening, talent, arms level and arms skill (HeroGrowthHandlers).</summary>
        public uint Evolution { get; set; }
        public uint AwakeLv { get; set; }
        public uint TalentLv { get; set; }
        public uint ArmsLevel { get; set; } = 1;
        public uint ArmsSkill { get; set; } = 1;
        /// <summary>Its gifts' levels, by gift id (none raised yet: level 0).</summary>
        public Dictionary<uint, uint> Gifts { get; set; } = new Dictionary<uint, uint>();
        /// <summary>Its souls' levels, by soul type (HeroGrowthHandlers).</summary>
        public Dictionary<uint, uint> Souls { get; set; } = new Dictionary<uint, uint>();
    }

    public class FormState
    {
        public uint Type { get; set; }
        public uint GiftId { get; set; }
        public List<ulong> Ids { get; set; } = new List<ulong>();
    }

    public partial class Role
    {
        public List<HeroState> Heroes { get; set; } = new List<HeroState>();
        public uint Soul { get; set; } = HeroHandlers.StartSoul;
        public List<FormState> Forms { get; set; } = new List<FormState>();
        public uint SkillGift { get; set; }
        public uint SkillPoints { get; set; } = HeroHandlers.StartSkillPoints;
        public Dictionary<uint, uint> SkillLevels { get; set; } = new Dictionary<uint, uint>();
        public List<uint> EqSkills { get; set; } = new List<uint>();
    }

    public static class HeroHandlers
    {
        public const uint StartSoul = 100;
        public const uint LevelExp = 100;
        public const uint CrystalExp = 100;

        public const uint ErrHeroUnknown = 1;
        public const uint ErrHeroLevelCap = 2;
        public const uint ErrSoulShort = 3;
        public const uint ErrFormHero = 4;
        public const uint ErrSkillPoints = 5;

        public const uint StartSkillPoints = 3;
        // Role level at which each equipped-skill slot opens.
        public static readonly uint[] EqSkillOpenLevels = { 1, 10, 20, 30 };

        public const uint MainForm = 1;
        const int FormSlots = 6;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqHeroList, (conn, head, body) => HeroList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqHeroLevelUp, (conn, head, body) => HeroLevelUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMatrixForm, (conn, head, body) => MatrixForm(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroSaveCamp, (conn, head, body) => SaveForm(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetRoleSkills, (conn, head, body) => RoleSkills(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqUpdateRoleSkills, (conn, head, body) => UpdateRoleSkills(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqResetRoleSkills, (conn, head, body) => ResetRoleSkills(d, conn));
        }

        /// <summary>
        /// The role's heroes; a role without any takes its formation units, placed in their order.
        /// </summary>
        public static List<HeroState> Heroes(Role role)
        {
            if (role.Heroes.Count == 0)
            {
                for (int i = 0; i < role.Formation.Count; i++)
                {
                    FormationUnit unit = role.Formation[i];
                    role.Heroes.Add(new HeroState { Tid = unit.Tid, Level = unit.Level, Star = 1, Pos = (uint)(i + 1), Hp = unit.Hp, Attack = unit.Attack, Speed = unit.Speed });
                }
            }
            return role.Heroes;
        }

        public static THeroCard Card(HeroState hero)
        {
            THeroCard card = new THeroCard();
            card.uuid = hero.Tid;
            card.tid = hero.Tid;
            card.level = (byte)hero.Level;
            card.exp = hero.Exp;
            card.star = (byte)hero.Star;
            card.pos = (byte)hero.Pos;
            card.dwFashionId = hero.Fashion;
            card.evolveid = hero.Evolution;
            card.awakeLv = hero.AwakeLv;
            card.talentLv = hero.TalentLv;
            card.armslevel = hero.ArmsLevel;
            card.armsSkill = hero.ArmsSkill;
            foreach (KeyValuePair<uint, uint> gift in hero.Gifts)
            {
                card.gifts.Add(new IDCCampRes { id = gift.Key, count = gift.Value });
            }
            foreach (KeyValuePair<uint, uint> soul in hero.Souls)
            {
                card.umapSkillLevel.Add(new IDCCampRes { id = soul.Key, count = soul.Value });
            }
            return card;
        }

        static void HeroList(Connection conn)
        {
            if (conn.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckHeroList, ErrHeroUnknown, null);
                return;
            }
            NGAckHeroList ack = new NGAckHeroList();
            foreach (HeroState hero in Heroes(conn.Role))
            {
                THeroCard card = Card(hero);
                GearHandlers.AddEquips(conn.Role, card);
                ack.heroList.Add(card);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckHeroList, PkgHelper.RESULT_OK, ack);
        }

        static void HeroLevelUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroLevelUp req = Dispatcher.Read<NGReqHeroLevelUp>(body);
            Role role = conn.Role;
            HeroState hero = role == null ? null : Heroes(role).Find(h => h.Tid == req.uid);
            if (hero == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckHeroLevelUp, ErrHeroUnknown, null);
                return;
            }
            // max_lv 0: one level; 1: as many as the role's level and the crystals allow.
            uint result = PkgHelper.RESULT_OK;
            int levels = 0;
            d.Store.Change(() =>
            {
                do
                {
                    if (hero.Level >= role.Level)
                    {
                        result = ErrHeroLevelCap;
                        break;
                    }
                    uint cost = LevelCost(hero.Level, hero.Exp);
                    if (cost > role.Soul)
                    {
                        result = ErrSoulShort;
                        break;
                    }
                    role.Soul -= cost;
                    hero.Level++;
                    hero.Exp = 0;
                    levels++;
                }
                while (req.max_lv != 0);
                FormationUnit unit = role.Formation.Find(u => u.Tid == hero.Tid);
                if (unit != null)
                {
                    unit.Level = hero.Level;
                }
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " up " + levels + " to level " + hero.Level + ", soul left " + role.Soul);
            if (levels == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckHeroLevelUp, result, null);
                return;
            }
            NGAckHeroLevelUp ack = new NGAckHeroLevelUp();
            ack.uid = hero.Tid;
            ack.level = hero.Level;
            ack.exp = hero.Exp;
            conn.Send((int)NET_ID_DEFINE.ID.AckHeroLevelUp, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Crystals for the next level: the experience still missing, rounded up to whole crystals.
        /// </summary>
        public static uint LevelCost(uint level, uint exp)
        {
            uint need = LevelExp * level;
            uint missing = need > exp ? need - exp : 0;
            return (missing + CrystalExp - 1) / CrystalExp;
        }

        /// <summary>
        /// The formation of a type: the main one from the heroes' places, another as last saved.
        /// </summary>
        public static FormState Form(Role role, uint type)
        {
            if (type != MainForm)
            {
                return role.Forms.Find(f => f.Type == type) ?? new FormState { Type = type };
            }
            FormState saved = role.Forms.Find(f => f.Type == type);
            FormState form = new FormState { Type = type, GiftId = saved == null ? 0 : saved.GiftId };
            for (int pos = 1; pos <= FormSlots; pos++)
            {
                HeroState hero = Heroes(role).Find(h => h.Pos == pos);
                form.Ids.Add(hero == null ? 0 : hero.Tid);
            }
            return form;
        }

        static NGAckMatrixFrom FormAck(FormState form)
        {
            NGAckMatrixFrom ack = new NGAckMatrixFrom();
            ack.dwType = form.Type;
            ack.dwGiftId = form.GiftId;
            ack.heros = new NGReqSaveCamp();
            ulong[] ids = new ulong[FormSlots];
            for (int i = 0; i < FormSlots && i < form.Ids.Count; i++)
            {
                ids[i] = form.Ids[i];
            }
            ack.heros.id1 = ids[0];
            ack.heros.id2 = ids[1];
            ack.heros.id3 = ids[2];
            ack.heros.id4 = ids[3];
            ack.heros.id5 = ids[4];
            ack.heros.id6 = ids[5];
            return ack;
        }

        static void MatrixForm(Connection conn, byte[] body)
        {
            NGReqMatrixFrom req = Dispatcher.Read<NGReqMatrixFrom>(body);
            if (conn.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMatrixForm, ErrFormHero, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckMatrixForm, PkgHelper.RESULT_OK, FormAck(Form(conn.Role, req.dwType)));
        }

        /// <summary>
        /// Saves the six places; every id is 0 or one of the role's heroes, placed once.
        /// </summary>
        static void SaveForm(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSaveFromFormat req = Dispatcher.Read<NGReqSaveFromFormat>(body);
            Role role = conn.Role;
            NGReqSaveCamp slots = req.form ?? new NGReqSaveCamp();
            List<ulong> ids = new List<ulong> { slots.id1, slots.id2, slots.id3, slots.id4, slots.id5, slots.id6 };
            bool valid = role != null;
            for (int i = 0; valid && i < ids.Count; i++)
            {
                ulong id = ids[i];
                valid = id == 0 || (Heroes(role).Exists(h => h.Tid == id) && ids.IndexOf(id) == i);
            }
            if (!valid)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckHeroSaveCamp, ErrFormHero, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Forms.RemoveAll(f => f.Type == req.dwType);
                role.Forms.Add(new FormState { Type = req.dwType, GiftId = req.dwGiftId, Ids = ids });
                if (req.dwType == MainForm)
                {
                    List<FormationUnit> formation = new List<FormationUnit>();
                    foreach (HeroState hero in Heroes(role))
                    {
                        hero.Pos = (uint)(ids.IndexOf(hero.Tid) + 1);
                    }
                    foreach (ulong id in ids)
                    {
                        HeroState hero = Heroes(role).Find(h => h.Tid == id);
                        if (hero != null)
                        {
                            formation.Add(Unit(hero));
                        }
                    }
                    role.Formation = formation;
                }
            });
            Log.Line(conn.Name, "   formation " + req.dwType + " saved: " + string.Join(",", ids));
            conn.Send((int)NET_ID_DEFINE.ID.AckHeroSaveCamp, PkgHelper.RESULT_OK, FormAck(Form(role, req.dwType)));
        }
        /// <summary>
        /// A hero as the fight stand-in reads it.
        /// </summary>
        internal static FormationUnit Unit(HeroState hero)
        {
            return new FormationUnit { Tid = hero.Tid, Level = hero.Level, Hp = hero.Hp, Attack = hero.Attack, Speed = hero.Speed };
        }

        /// <summary>
        /// The role's heroes a line-up places, as the resolver's units: each hero once, in the line-up's
        /// order; an empty place (0), an id of no hero of the role and a hero left out are passed over.
        /// </summary>
        internal static List<FormationUnit> Placed(Role role, IEnumerable<uint> ids, Predicate<uint> leftOut = null)
        {
            List<FormationUnit> heroes = new List<FormationUnit>();
            foreach (uint id in ids)
            {
                HeroState hero = id == 0 || role == null || (leftOut != null && leftOut(id)) ? null : Heroes(role).Find(h => h.Tid == id);
                if (hero != null && !heroes.Exists(u => u.Tid == id))
                {
                    heroes.Add(Unit(hero));
                }
            }
            return heroes;
        }

        /// <summary>The heroes of a line-up's six places (none without a line-up), as Placed takes them.</summary>
        internal static List<FormationUnit> Placed(Role role, EmbattleHeros form, Predicate<uint> leftOut = null)
        {
            return form == null ? new List<FormationUnit>() : Placed(role, new[] { form.id1, form.id2, form.id3, form.id4, form.id5, form.id6 }, leftOut);
        }

        static NGAckGetRoleSkills SkillTree(Role role)
        {
            NGAckGetRoleSkills ack = new NGAckGetRoleSkills();
            ack.giftId = role.SkillGift;
            ack.giftPoint = role.SkillPoints;
            foreach (KeyValuePair<uint, uint> skill in role.SkillLevels)
            {
                ack.skills.Add(new NGTRoleSkill { pos = (byte)skill.Key, level = (byte)skill.Value });
            }
            for (int i = 0; i < EqSkillOpenLevels.Length; i++)
            {
                ack.eqSkills.Add(i < role.EqSkills.Count ? role.EqSkills[i] : 0);
                ack.eqSkillOpenLevel.Add(EqSkillOpenLevels[i]);
            }
            return ack;
        }

        /// <summary>
        /// The tree; a talent id other than 0 is the talent the role chooses.
        /// </summary>
        static void RoleSkills(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetRoleSkills req = Dispatcher.Read<NGReqGetRoleSkills>(body);
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetRoleSkills, ErrSkillPoints, null);
                return;
            }
            if (req.giftId != 0)
            {
                d.Store.Change(() => role.SkillGift = req.giftId);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetRoleSkills, PkgHelper.RESULT_OK, SkillTree(role));
        }

        /// <summary>
        /// Takes the new levels when none falls and the points left are the points held less the
        /// levels added.
        /// </summary>
        static void UpdateRoleSkills(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqUpdateRoleSkills req = Dispatcher.Read<NGReqUpdateRoleSkills>(body);
            Role role = conn.Role;
            bool valid = role != null;
            long added = 0;
            foreach (NGTRoleSkill skill in req.skills)
            {
                uint level = 0;
                if (valid)
                {
                    role.SkillLevels.TryGetValue(skill.pos, out level);
                }
                valid = valid && skill.level >= level;
                added += skill.level - (long)level;
            }
            if (!valid || added > role.SkillPoints || req.giftPoint != role.SkillPoints - added)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckUpdateRoleSkills, ErrSkillPoints, null);
                return;
            }
            d.Store.Change(() =>
            {
                foreach (NGTRoleSkill skill in req.skills)
                {
                    role.SkillLevels[skill.pos] = skill.level;
                }
                role.EqSkills = new List<uint>(req.eqSkills);
                role.SkillPoints = req.giftPoint;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckUpdateRoleSkills, PkgHelper.RESULT_OK, SkillTree(role));
        }

        /// <summary>
        /// Every learnt level back as points; the slots are emptied.
        /// </summary>
        static void ResetRoleSkills(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckResetRoleSkills, ErrSkillPoints, null);
                return;
            }
            d.Store.Change(() =>
            {
                foreach (uint level in role.SkillLevels.Values)
                {
                    role.SkillPoints += level;
                }
                role.SkillLevels.Clear();
                role.EqSkills.Clear();
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckResetRoleSkills, PkgHelper.RESULT_OK, SkillTree(role));
        }
    }
}
