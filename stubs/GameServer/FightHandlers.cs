/*
 * Stand-in for the game's servers: fights. The arena challenge (ArenaProxy.SendReqArenaBattle,
 * answered by NGAckArenaBattle whose reports ArenaWndComponent hands to the battle scene) is
 * resolved here from the player's formation against the opponent's and answered with the battle
 * report (SanGuo.Battle.Report written by BattleSerializer).
 */
using System;
using System.Collections.Generic;
using System.IO;
using SanGuo.Battle;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public static class FightHandlers
    {
        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqArenaBattle, (conn, head, body) => ArenaBattle(d, conn, body));
        }

        static void ArenaBattle(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqArenaBattle req = Dispatcher.Read<NGReqArenaBattle>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckArenaBattle, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Account opponent = d.Store.FindByUserID(req.userID);
            List<FormationUnit> enemy;
            bool enemyIsPlayer = opponent != null && opponent.Role != null && opponent != account;
            if (enemyIsPlayer)
            {
                enemy = opponent.Role.Formation;
            }
            else
            {
                enemy = ArenaDefenders(req.rank);
            }
            Log.Line(conn.Name, "   arena fight rank " + req.rank + " against " + (enemyIsPlayer ? opponent.Name : "defenders"));

            Report report = BattleResolver.Resolve(account.Role.Formation, enemy, enemyIsPlayer);
            Match match = report.matchs[0];
            Log.Line(conn.Name, "   fight: " + match.nround + " rounds, " + match.actions.Count + " actions, " + match.result);

            NGAckArenaBattle ack = new NGAckArenaBattle();
            ack.result = (uint)match.result;
            ack.reports.Add(BattleResolver.Serialize(report));
            conn.Send((int)NET_ID_DEFINE.ID.AckArenaBattle, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Defenders of an arena rank without a player behind it: the higher the place (lower rank),
        /// the stronger.
        /// </summary>
        static List<FormationUnit> ArenaDefenders(uint rank)
        {
            uint bonus = rank < 50 ? (50 - rank) * 4 : 0;
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 201, Level = 1, Hp = 1000 + bonus * 5, Attack = 150 + bonus, Speed = 35 });
            units.Add(new FormationUnit { Tid = 202, Level = 1, Hp = 800 + bonus * 5, Attack = 200 + bonus, Speed = 25 });
            return units;
        }
    }

    /// <summary>
    /// A plain fight: each round every living unit, fastest first, strikes the first living enemy
    /// for its attack; the side left standing wins, and a fight still open after MaxRound is a draw.
    /// Self units get uids from 1, enemy units from 101.
    /// </summary>
    public static class BattleResolver
    {
        public const uint MaxRound = 15;
        const uint EnemyUidBase = 101;

        // Unit property ids of the report (the client's PropertyTypeEnum).
        const uint PropCurHp = 6;
        const uint PropMaxHp = 7;
        const uint PropSpeed = 8;
        const uint PropAttack = 9;

        class Fighter
        {
            public Unit unit;
            public uint hp;
            public uint attack;
            public uint speed;
            public bool self;
            public uint dealt;
        }

        static ulong sNextReportId = 1;

        public static Report Resolve(List<FormationUnit> self, List<FormationUnit> enemy, bool enemyIsPlayer)
        {
            Report report = new Report();
            report.id = sNextReportId++;
            report.MaxRound = MaxRound;
            Match match = new Match();
            report.matchs.Add(match);

            List<Fighter> fighters = new List<Fighter>();
            Form selfForm = new Form();
            Form enemyForm = new Form();
            for (int i = 0; i < self.Count; i++)
            {
                fighters.Add(MakeFighter(self[i], (uint)(i + 1), Unit.eType.Hero, true, report, selfForm));
            }
            for (int i = 0; i < enemy.Count; i++)
            {
                fighters.Add(MakeFighter(enemy[i], EnemyUidBase + (uint)i, enemyIsPlayer ? Unit.eType.Hero : Unit.eType.Monstser, false, report, enemyForm));
            }
            match.forms.Add(selfForm);
            match.forms.Add(enemyForm);

            List<Fighter> order = new List<Fighter>(fighters);
            order.Sort((a, b) => a.speed != b.speed ? b.speed.CompareTo(a.speed) : a.unit.uid.CompareTo(b.unit.uid));

            match.result = Result.kDraw;
            uint round = 0;
            while (round < MaxRound && match.result == Result.kDraw)
            {
                round++;
                match.actions.Add(new SanGuo.Battle.Action { type = SanGuo.Battle.Action.eType.Round });
                foreach (Fighter attacker in order)
                {
                    if (attacker.hp == 0)
                    {
                        continue;
                    }
                    Fighter target = fighters.Find(f => f.self != attacker.self && f.hp > 0);
                    if (target == null)
                    {
                        break;
                    }
                    uint damage = Math.Min(attacker.attack, target.hp);
                    target.hp -= damage;
                    attacker.dealt += damage;
                    match.actions.Add(AttackAction(attacker, target, damage));
                    if (!fighters.Exists(f => f.self != attacker.self && f.hp > 0))
                    {
                        match.result = attacker.self ? Result.kWin : Result.kLose;
                        break;
                    }
                }
                SanGuo.Battle.Action check = new SanGuo.Battle.Action { type = SanGuo.Battle.Action.eType.Check };
                foreach (Fighter f in fighters)
                {
                    check.checks.Add(new Check { unit = f.unit.uid, hp = f.hp, anger = 0 });
                }
                match.actions.Add(check);
            }
            match.nround = round;

            report.stats = new Stats();
            foreach (Fighter f in fighters)
            {
                report.stats.stats.Add(new UnitStat { unit = f.unit.uid, hurt_hp = f.dealt });
            }
            report.star = match.result == Result.kWin ? (uint)(1 + fighters.FindAll(f => f.self && f.hp > 0).Count) : 0;
            if (report.star > 3)
            {
                report.star = 3;
            }
            return report;
        }

        static Fighter MakeFighter(FormationUnit u, uint uid, Unit.eType type, bool self, Report report, Form form)
        {
            Unit unit = new Unit();
            unit.uid = uid;
            unit.type = type;
            unit.tid = u.Tid;
            unit.level = u.Level;
            unit.max_hp = u.Hp;
            unit.health = new Health { hp = u.Hp, anger = 0 };
            unit.props.Add(new Property { prop = PropMaxHp, value = (int)u.Hp });
            unit.props.Add(new Property { prop = PropCurHp, value = (int)u.Hp });
            unit.props.Add(new Property { prop = PropAttack, value = (int)u.Attack });
            unit.props.Add(new Property { prop = PropSpeed, value = (int)u.Speed });
            report.units.Add(unit);
            form.units.Add(uid);
            return new Fighter { unit = unit, hp = u.Hp, attack = u.Attack, speed = u.Speed, self = self };
        }

        static SanGuo.Battle.Action AttackAction(Fighter attacker, Fighter target, uint damage)
        {
            Damage dmg = new Damage();
            dmg.unit = target.unit.uid;
            dmg.type = Damage.eType.DAMAGE;
            dmg.status = target.hp == 0 ? Status.DEAD : Status.ALIVE;
            dmg.props.Add(new Property { prop = (uint)Property.eType.HP, value = -(int)damage, hurt = true });

            Attack attack = new Attack();
            attack.type = Attack.eType.MainAttack;
            attack.attacker = attacker.unit.uid;
            attack.targets.Add(target.unit.uid);
            attack.damages.Add(dmg);

            SanGuo.Battle.Action action = new SanGuo.Battle.Action { type = SanGuo.Battle.Action.eType.Attack };
            action.attacks.Add(attack);
            return action;
        }

        public static byte[] Serialize(Report report)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BattleSerializer().Serialize(ms, report);
                return ms.ToArray();
            }
        }
    }
}
