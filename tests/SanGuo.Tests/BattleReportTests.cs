/*
 * Checks that battle reports survive encoding and decoding through BattleSerializer. Write encodes
 * any message into a byte array and Read decodes bytes back as the requested type, both through
 * one shared serializer. SampleReport builds one report that fills each nested message the tests
 * read back, with negative values, a 64-bit id and repeated fields. The tests re-encode what they
 * decoded and compare it with the first bytes, so a field dropped or altered on decode shows up as
 * a byte difference.
 */
using System.IO;
using System.Linq;
using SanGuo.Battle;
using Xunit;

namespace SanGuo.Tests
{
    // Battle reports through the precompiled BattleSerializer.
    public class BattleReportTests
    {
        private static readonly BattleSerializer Model = new BattleSerializer();

        private static byte[] Write(object value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // ToArray returns the whole buffer whatever the stream's position, so no rewind is
                // needed after Serialize.
                Model.Serialize(ms, value);
                return ms.ToArray();
            }
        }

        private static T Read<T>(byte[] bytes)
        {
            // A null existing value makes Deserialize create a fresh instance of typeof(T) rather
            // than merge into one.
            using (MemoryStream ms = new MemoryStream(bytes))
                return (T)Model.Deserialize(ms, null, typeof(T));
        }

        private static Report SampleReport()
        {
            // Non-default type and status plus both flags set, so losing any of them on decode
            // would change the re-encoded bytes.
            Damage damage = new Damage { unit = 7, status = Status.DEAD, type = Damage.eType.DODGE, crit = true, parry = true };
            damage.props.Add(new Property { prop = (uint)Property.eType.HP, value = -350, hurt = true });
            BuffChange attach = new BuffChange { attach = new BuffAttach { buff = 31, change = new Property { prop = 9, value = 12 } } };
            BuffChange detach = new BuffChange { type = BuffChange.eType.DETACH, detach = new BuffDetach { elem = 4 } };
            detach.detach.buffs.AddRange(new uint[] { 31, 32 });
            BuffChange change = new BuffChange { type = BuffChange.eType.CHANGE };
            change.effects.Add(new BuffEffect { unit = 7, buff = 31, change = new Property { prop = (uint)Property.eType.ANGER, value = -2 } });
            damage.buffs.AddRange(new[] { attach, detach, change });
            damage.stateBuffs.Add(31);
            damage.rebirth = new Rebirth { elem = 2, hp = 100 };
            // A Damage nested inside a Damage, so the round trip also covers a message that
            // contains its own type.
            damage.damageother.Add(new Damage { unit = 8, type = Damage.eType.GUARD });

            Attack attack = new Attack { type = Attack.eType.SKILL, attacker = 1, skill = 1001, hp = -5, anger = 2 };
            attack.cooperators.Add(2);
            attack.targets.AddRange(new uint[] { 7, 8 });
            attack.damages.Add(damage);
            attack.stateBuffs.Add(55);
            attack.guards.Add(new Guard { unit = 8, elem = 3, guarder = 9 });
            // The passive effect reuses the CHANGE buff object, so that message is encoded at two
            // places in the report.
            attack.passiveEffects.Add(new PassiveEffect { unit = 1, elem = 6, type = 2, isAttacker = 1, change = new Property { prop = 21, value = 1 }, buffChange = change });

            BuffEffect effect = new BuffEffect { unit = 9, buff = 40, status = Status.DYING, detach = true, rebirth = new Rebirth { hp = 1 } };
            OtherChange other = new OtherChange { unit = 3 };
            other.change.Add(new Property { prop = 24, value = 0 });
            effect.OtherChanges.Add(other);

            SanGuo.Battle.Action act = new SanGuo.Battle.Action { type = SanGuo.Battle.Action.eType.Attack, attack_speed = 3 };
            act.attacks.Add(attack);
            act.effects.Add(effect);
            act.checks.Add(new Check { unit = 7, hp = 0, anger = 4 });
            act.randnum.Add(17);

            Match match = new Match { nround = 2, result = Result.kWin };
            Form form = new Form();
            form.units.AddRange(new uint[] { 1, 2 });
            match.forms.Add(form);
            match.actions.Add(act);

            // Shifting 1 by 40 puts the id above 32 bits, so any narrowing of this field would
            // break the byte comparison.
            Report report = new Report { scene_id = 12, scene_name = "scene", id = 1UL << 40, star = 3, MaxRound = 30 };
            report.matchs.Add(match);
            report.units.Add(new Unit { uid = 1, type = Unit.eType.Hero, tid = 100, name = "hero", health = new Health { hp = 500 } });
            report.stats = new Stats();
            report.stats.stats.Add(new UnitStat { unit = 1, hurt_hp = 350, heal_hp = 20 });
            return report;
        }

        [Fact]
        public void ReportRoundTripsEqual()
        {
            byte[] bytes = Write(SampleReport());
            Report back = Read<Report>(bytes);

            // Equal bytes cover every field SampleReport set; the assertions below spot-check
            // signed values, enums and deep nesting by name.
            Assert.Equal(bytes, Write(back));
            Attack attack = back.matchs[0].actions[0].attacks[0];
            Damage damage = attack.damages[0];
            Assert.Equal(Attack.eType.SKILL, attack.type);
            Assert.Equal(-5, attack.hp);
            Assert.Equal(9u, attack.guards[0].guarder);
            Assert.Equal(-350, damage.props[0].value);
            Assert.Equal(Status.DEAD, damage.status);
            Assert.Equal(Damage.eType.GUARD, damage.damageother[0].type);
            Assert.Equal(new uint[] { 31, 32 }, damage.buffs[1].detach.buffs);
            Assert.Equal(-2, damage.buffs[2].effects[0].change.value);
            Assert.Equal(3u, back.matchs[0].actions[0].effects[0].OtherChanges[0].unit);
            Assert.Equal(Result.kWin, back.matchs[0].result);
            Assert.Equal(350u, back.stats.stats[0].hurt_hp);
        }

        [Fact]
        public void UnknownFieldsSurvive()
        {
            // An Attack carrying field 6 (length-delimited) and field 20 (varint), which it does not declare.
            Attack plain = new Attack { type = Attack.eType.MainAttack, attacker = 4 };
            // The extra bytes go after the plain Attack's own encoding; the comment above says
            // which fields they carry.
            byte[] attackBytes = Write(plain).Concat(new byte[] { 0x32, 0x02, 0xAA, 0xBB, 0xA0, 0x01, 0x05 }).ToArray();
            Attack withUnknown = Read<Attack>(attackBytes);

            Report report = SampleReport();
            // The Attack holding unknown fields is nested in a full report, so they must also
            // survive the outer report's encode and decode, not just a top-level one.
            report.matchs[0].actions[0].attacks.Add(withUnknown);
            Report back = Read<Report>(Write(report));

            // Re-encoding the nested Attack must give back exactly the bytes it was decoded from,
            // unknown fields included.
            Assert.Equal(attackBytes, Write(back.matchs[0].actions[0].attacks[1]));
        }

        /// <summary>
        /// Both directions refuse bad enum values: decoding throws on a value read from the wire,
        /// and encoding throws on a field left at a value its enum does not accept.
        /// </summary>
        [Fact]
        public void EnumOutsideAcceptedSetIsRefused()
        {
            // Damage { unit = 1, status = 1 }: Status accepts only 0 and 2.
            Assert.ThrowsAny<ProtoBuf.ProtoException>(() => Read<Damage>(new byte[] { 0x08, 0x01, 0x18, 0x01 }));
            // Attack.eType accepts 1 to 10, so an unset type cannot be written.
            Assert.ThrowsAny<ProtoBuf.ProtoException>(() => Write(new Attack { attacker = 1 }));
        }
    }
}
