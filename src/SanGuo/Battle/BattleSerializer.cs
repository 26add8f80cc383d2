/*
 * Converts battle records and their enums between objects and protobuf bytes. Each type gets a
 * numeric key and its own Write and Read methods, so no reflection is used. GetKeyImpl looks the
 * key up in the static knownTypes table, and Serialize or Deserialize then switches on that key to
 * reach the matching overload. Message writers emit fields in ascending field-number order, nest
 * child messages inside length-prefixed sub-items, and append any kept unknown fields last.
 * Readers loop over field headers, create the target object when the first field arrives, and
 * store unrecognised field numbers as extension data. Enum values are checked against a fixed
 * accepted set in both directions, and the key numbers in knownTypes and in both switches must
 * stay in step.
 */
using ProtoBuf.Meta;

namespace SanGuo.Battle
{
    /// <summary>
    /// A sealed TypeModel whose only state is the static knownTypes table. Instances hold no fields
    /// of their own, so all per-call state lives in the ProtoWriter or ProtoReader that each method
    /// receives.
    /// </summary>
    public sealed class BattleSerializer : TypeModel
    {
        /// <summary>
        /// Maps every supported type to a dense dispatch key from 0 to 30. The static constructor
        /// fills it once, and every later access only reads it. Example: typeof(Report) maps to 23,
        /// so Serialize receives key 23 and calls Write(Report). A type that is not listed gets -1
        /// from GetKeyImpl and never reaches either switch.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<System.Type, int> knownTypes;

        /// <summary>
        /// Returns the dispatch key for a type. The lookup matches the exact Type object, so a
        /// subclass of a listed message gets -1 rather than its base class's key.
        /// </summary>
        protected override int GetKeyImpl(System.Type type)
        {
            // TryGetValue sets key to 0 on a miss, and 0 is Action's key. The boolean result, not
            // key, therefore decides the outcome. Returning key without that test would send every
            // unlisted type to the Action writer.
            int key;
            // The static constructor fills the table once and nothing writes to it afterwards, so
            // this is a plain hash lookup whose cost does not grow with the 31 entries.
            if (knownTypes.TryGetValue(type, out key))
                return key;
            // -1 tells TypeModel that this model has no entry for the type, so values of that type
            // are not routed to Serialize or Deserialize in this class.
            return -1;
        }

        /// <summary>
        /// Routes a keyed object to its typed writer. The key comes from GetKeyImpl, so each case
        /// number must equal the number the static constructor assigns to the cast type; if they
        /// drift apart, the cast below throws InvalidCastException. For enum keys, value must be a
        /// boxed value of that exact enum type.
        /// </summary>
        protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest)
        {
            // Each case casts value to the type registered under the same key in the static
            // constructor. C# overload resolution on that cast then picks the private static Write
            // overload, so no type test beyond the cast itself is involved in choosing the writer.
            switch (key)
            {
                // An unrecognised key writes nothing and raises no error, so a type added to
                // knownTypes without a matching case here produces empty output.
                default: break;
                // Key 0 pairs with typeof(Action) in the static constructor. Changing either
                // number on its own sends Action objects to a different cast, which then fails.
                case 0:
                    // For message keys the cast succeeds because the key was derived from this
                    // object's own Type. The typed writer then repeats an exact-type check before
                    // writing any bytes.
                    BattleSerializer.Write((Action)value, dest);
                    break;
                case 1:
                    // For enum keys the typed writer wraps the bare value as field 1, so the
                    // output is still a well-formed message. Example: Action.eType 2 becomes the
                    // bytes 08 02.
                    BattleSerializer.Write((Action.eType)value, dest);
                    break;
                // A root Attack must have a type from 1 to 10. Write(Attack) checks it straight
                // after writing the field-1 tag and throws before any other field is written.
                case 2:
                    BattleSerializer.Write((Attack)value, dest);
                    break;
                // Write(Attack.eType) rejects 0, the enum's default value. Unlike Action.eType,
                // this enum therefore cannot be serialized on its own at its default.
                case 3:
                    BattleSerializer.Write((Attack.eType)value, dest);
                    break;
                // A root BuffAttach always produces at least two bytes, 08 and the buff varint,
                // because buff is written even when it is 0.
                case 4:
                    BattleSerializer.Write((BuffAttach)value, dest);
                    break;
                // A root BuffChange can encode to zero bytes. That happens when type is 0, attach
                // and detach are null, effects is null or empty, and no extension data was kept.
                case 5:
                    BattleSerializer.Write((BuffChange)value, dest);
                    break;
                // The root writer for BuffChange.eType always emits the header, so 0 becomes 08 00
                // here. Inside a BuffChange message the same value 0 is left out entirely.
                case 6:
                    BattleSerializer.Write((BuffChange.eType)value, dest);
                    break;
                // A root BuffDetach with elem 0 and no buffs writes nothing. Reading those zero
                // bytes back yields a fresh BuffDetach through the fallback at the end of
                // Read(BuffDetach).
                case 7:
                    BattleSerializer.Write((BuffDetach)value, dest);
                    break;
                // A root BuffEffect always writes unit and buff first. It then writes whichever of
                // fields 4 to 8 are set, in ascending order.
                case 8:
                    BattleSerializer.Write((BuffEffect)value, dest);
                    break;
                // Key 9 is Check, whose writer emits all three varints unconditionally. The
                // smallest root Check is therefore the six bytes 08 00 10 00 18 00.
                case 9:
                    BattleSerializer.Write((Check)value, dest);
                    break;
                case 10:
                    // Key 10 is only used when a Damage is the root object. Damage values nested
                    // inside an Attack, or inside another Damage's damageother list, are written
                    // by direct static calls from the parent writer and never return through this
                    // switch.
                    BattleSerializer.Write((Damage)value, dest);
                    break;
                // Key 11 routes a bare Damage.eType. A value of 1000 at the root becomes 08 E8 07,
                // and 2 becomes 08 02.
                case 11:
                    BattleSerializer.Write((Damage.eType)value, dest);
                    break;
                // A root FightEnd with result 0 and no extension data writes no bytes at all.
                // Read(FightEnd) returns a new object for that empty input.
                case 12:
                    BattleSerializer.Write((FightEnd)value, dest);
                    break;
                // Key 13 is Form. Its unit ids are written unpacked under field 1, with one tag
                // byte per id.
                case 13:
                    BattleSerializer.Write((Form)value, dest);
                    break;
                // A root GroundInfo writes only the fields that are non-zero or non-null, so each
                // of its nine fields is optional on the wire.
                case 14:
                    BattleSerializer.Write((GroundInfo)value, dest);
                    break;
                // Guard always writes unit and guarder, so a root Guard is at least four bytes
                // long even when both are 0.
                case 15:
                    BattleSerializer.Write((Guard)value, dest);
                    break;
                // Health omits both of its fields at 0, so a default root Health with no extension
                // data encodes to zero bytes.
                case 16:
                    BattleSerializer.Write((Health)value, dest);
                    break;
                // Key 17 is Match, which nests Forms and Actions. Its writer never produces field
                // 1, so a Match body starts at field 2 or later.
                case 17:
                    BattleSerializer.Write((Match)value, dest);
                    break;
                // Key 18 is OtherChange: an optional unit id followed by a repeated Property list.
                case 18:
                    BattleSerializer.Write((OtherChange)value, dest);
                    break;
                // Key 19 is PassiveEffect. All six of its fields are optional, so a default
                // instance can encode to zero bytes.
                case 19:
                    BattleSerializer.Write((PassiveEffect)value, dest);
                    break;
                // A root Property always writes prop and value. Even a default Property therefore
                // takes the four bytes 08 00 20 00.
                case 20:
                    BattleSerializer.Write((Property)value, dest);
                    break;
                // Key 21 writes a bare Property.eType only when it lies in one of the accepted
                // groups listed on Write(Property.eType). Any other value throws after 08 has been
                // written.
                case 21:
                    BattleSerializer.Write((Property.eType)value, dest);
                    break;
                // Key 22 is Rebirth, which encodes to zero bytes when elem and hp are both 0 and
                // no extension data is kept.
                case 22:
                    BattleSerializer.Write((Rebirth)value, dest);
                    break;
                case 23:
                    // A root Report writes its whole tree of matches, actions, attacks and damages
                    // in this single call. The nested writers call each other directly rather than
                    // going back through Serialize.
                    BattleSerializer.Write((Report)value, dest);
                    break;
                // Key 24 is a bare Result. Values 0, 1 and 2 pass, so Result 2 becomes 08 02 and
                // Result 3 throws.
                case 24:
                    BattleSerializer.Write((Result)value, dest);
                    break;
                // Key 25 is Stats, written as one length-delimited sub-item per UnitStat under
                // field 1.
                case 25:
                    BattleSerializer.Write((Stats)value, dest);
                    break;
                // Key 26 is a bare Status. Only 0 and 2 pass, so Status 1 throws after 08 has
                // already been written.
                case 26:
                    BattleSerializer.Write((Status)value, dest);
                    break;
                // A root Unit must have a type from 1 to 4. Otherwise Write(Unit) throws after uid
                // and the field-2 tag are already in dest.
                case 27:
                    BattleSerializer.Write((Unit)value, dest);
                    break;
                // Key 28 writes a bare Unit.eType. Its check rejects 0, so the enum default cannot
                // be serialized on its own.
                case 28:
                    BattleSerializer.Write((Unit.eType)value, dest);
                    break;
                // Key 29 is UnitStat, with three optional unsigned fields.
                case 29:
                    BattleSerializer.Write((UnitStat)value, dest);
                    break;
                // Key 30 is WaitSkill, the highest key. Its only field is omitted at 0.
                case 30:
                    BattleSerializer.Write((WaitSkill)value, dest);
                    break;
            }
        }

        /// <summary>
        /// The inverse of Serialize: forwards to the matching Read overload and returns the result
        /// boxed. For message keys a null value makes the reader create a fresh instance. A
        /// non-null value is filled in place, so fields absent from the stream keep their previous
        /// contents. Enum keys go through the Read…Type wrappers, because unboxing a null object
        /// straight to an enum would throw NullReferenceException.
        /// </summary>
        protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
        {
            // Each case mirrors the Serialize case with the same number. Message keys cast value
            // and call Read. Enum keys go through the wrappers, and their result comes back boxed;
            // key 24, for example, returns a boxed Result.
            switch (key)
            {
                // An unknown key returns null without reading any input.
                default: return null;
                case 0:
                    // The cast accepts null. A non-null value that is not an Action throws
                    // InvalidCastException here, before any bytes are read.
                    return BattleSerializer.Read((Action)value, source);
                case 1:
                    // Enum keys call a wrapper instead of casting value directly, because value
                    // may be null for a root enum.
                    return BattleSerializer.ReadActionType(value, source);
                // When a non-null Attack is passed in, the stream's fields are applied to it in
                // place. Scalar fields present in the stream overwrite its values, and scalar
                // fields absent from the stream keep theirs.
                case 2:
                    return BattleSerializer.Read((Attack)value, source);
                case 3:
                    // Key 3 reads one varint through ReadAttackType. A stream value of 0 throws
                    // there, because Attack.eType accepts only 1 to 10.
                    return BattleSerializer.ReadAttackType(value, source);
                // Key 4 reads a BuffAttach. A second field-2 entry in the same stream is merged
                // into the existing change Property rather than replacing it.
                case 4:
                    return BattleSerializer.Read((BuffAttach)value, source);
                // Key 5 reads a BuffChange. Its attach and detach children are filled in place,
                // and its effects are decoded one new object per entry.
                case 5:
                    return BattleSerializer.Read((BuffChange)value, source);
                // Key 6 decodes a bare BuffChange.eType. The stream value must be 0, 1 or 2, or
                // ReadBuffChangeType throws.
                case 6:
                    return BattleSerializer.ReadBuffChangeType(value, source);
                case 7:
                    return BattleSerializer.Read((BuffDetach)value, source);
                case 8:
                    return BattleSerializer.Read((BuffEffect)value, source);
                case 9:
                    return BattleSerializer.Read((Check)value, source);
                // Key 10 reads a root Damage. Read(Damage) calls itself for every damageother
                // entry, as deep as the stream nests them.
                case 10:
                    return BattleSerializer.Read((Damage)value, source);
                // Key 11 accepts only 0, 2 or 1000 from the stream, so a stored 1 throws even
                // though it lies between accepted values.
                case 11:
                    return BattleSerializer.ReadDamageType(value, source);
                // A zero-byte input for key 12 still yields a FightEnd: the loop sees no field,
                // and the fallback creates the object.
                case 12:
                    return BattleSerializer.Read((FightEnd)value, source);
                // Key 13 reads a Form whose ids may arrive packed or unpacked under field 1.
                case 13:
                    return BattleSerializer.Read((Form)value, source);
                // Key 14 reads a GroundInfo. Its nested Units, Forms and id lists are decoded
                // within their own sub-items or header loops.
                case 14:
                    return BattleSerializer.Read((GroundInfo)value, source);
                case 15:
                    return BattleSerializer.Read((Guard)value, source);
                case 16:
                    return BattleSerializer.Read((Health)value, source);
                // A root Match read from null gets its Form and Action elements from nested
                // sub-items, and each element is decoded starting from null.
                case 17:
                    return BattleSerializer.Read((Match)value, source);
                case 18:
                    return BattleSerializer.Read((OtherChange)value, source);
                case 19:
                    return BattleSerializer.Read((PassiveEffect)value, source);
                // Key 20 reads a Property. Its value field is decoded back from ZigZag only
                // because Read(Property) issues the SignedVariant hint.
                case 20:
                    return BattleSerializer.Read((Property)value, source);
                // Key 21 validates the decoded int against the grouped Property.eType set before
                // returning it.
                case 21:
                    return BattleSerializer.ReadPropertyType(value, source);
                case 22:
                    return BattleSerializer.Read((Rebirth)value, source);
                case 23:
                    // A Report key decodes the entire tree beneath it. Each nested level reads
                    // inside its own length-bounded sub-item.
                    return BattleSerializer.Read((Report)value, source);
                case 24:
                    // Result and Status are top-level enums rather than nested eType types, so
                    // their wrappers are named without the Type suffix. They work the same way as
                    // the others.
                    return BattleSerializer.ReadResult(value, source);
                case 25:
                    return BattleSerializer.Read((Stats)value, source);
                // Key 26 throws for a stream value of 1, since Status accepts only 0 and 2.
                case 26:
                    return BattleSerializer.ReadStatus(value, source);
                // Key 27 decodes a Unit. A stream that leaves out field 2 is accepted and type
                // keeps its prior value, but an explicit field-2 value of 0 throws.
                case 27:
                    return BattleSerializer.Read((Unit)value, source);
                // Key 28 returns a boxed Unit.eType from 1 to 4. Any other decoded value throws in
                // Read(Unit.eType).
                case 28:
                    return BattleSerializer.ReadUnitType(value, source);
                case 29:
                    return BattleSerializer.Read((UnitStat)value, source);
                case 30:
                    return BattleSerializer.Read((WaitSkill)value, source);
            }
        }

        /// <summary>
        /// Unboxes value only when it is non-null; otherwise it passes the enum default. The Read
        /// overload it calls never looks at that argument and returns whatever the stream holds, so
        /// this branch only prevents unboxing null.
        /// </summary>
        internal static object ReadActionType(object value, global::ProtoBuf.ProtoReader source)
        {
            // Unboxing succeeds only when value is a boxed Action.eType or a boxed value of its
            // underlying type. A boxed value of any other type throws InvalidCastException before
            // the stream is touched.
            if (value != null)
                return BattleSerializer.Read((SanGuo.Battle.Action.eType)value, source);
            // default(Action.eType) is the zero value, which Action.eType accepts. The reader
            // ignores it anyway and returns only what the stream holds.
            return BattleSerializer.Read(default(SanGuo.Battle.Action.eType), source);
        }

        /// <summary>
        /// The same null guard for Attack.eType. The default passed here is 0, which lies outside
        /// the accepted 1 to 10 range, but no exception follows from that because the reader
        /// ignores the argument and checks only the decoded stream value.
        /// </summary>
        internal static object ReadAttackType(object value, global::ProtoBuf.ProtoReader source)
        {
            // The same unboxing rule applies: a non-null value must be a boxed Attack.eType, or of
            // its underlying type, or the unbox throws before any read.
            if (value != null)
                return BattleSerializer.Read((Attack.eType)value, source);
            // If the next varint in the stream is 7, the result is a boxed Attack.eType 7,
            // whatever value held. If that varint is 0, ThrowEnumException fires.
            return BattleSerializer.Read(default(Attack.eType), source);
        }

        /// <summary>
        /// Wrapper for BuffChange.eType. The decoded value must be 0, 1 or 2, otherwise the reader
        /// throws.
        /// </summary>
        internal static object ReadBuffChangeType(object value, global::ProtoBuf.ProtoReader source)
        {
            // A non-null value is unboxed only to satisfy the overload's parameter type; the Read
            // it calls discards it.
            if (value != null)
                return BattleSerializer.Read((BuffChange.eType)value, source);
            // A stream varint of 3 throws, even though it is only one more than the largest
            // accepted value, 2.
            return BattleSerializer.Read(default(BuffChange.eType), source);
        }

        /// <summary>
        /// Wrapper for Damage.eType. Only 0, 2 and 1000 are accepted from the stream.
        /// </summary>
        internal static object ReadDamageType(object value, global::ProtoBuf.ProtoReader source)
        {
            // For a boxed value of an unrelated type, the unbox throws InvalidCastException before
            // anything is read.
            if (value != null)
                return BattleSerializer.Read((Damage.eType)value, source);
            // A stream varint encoded as E8 07 decodes to 1000 and passes. One encoded as E7 07,
            // which is 999, throws.
            return BattleSerializer.Read(default(Damage.eType), source);
        }

        /// <summary>
        /// Wrapper for Property.eType. The accepted set is the grouped list of values checked in
        /// Read(Property.eType), so a value such as 13 throws even though it sits between accepted
        /// neighbours.
        /// </summary>
        internal static object ReadPropertyType(object value, global::ProtoBuf.ProtoReader source)
        {
            // Same null guard as the other wrappers. A non-null value must unbox as
            // Property.eType.
            if (value != null)
                return BattleSerializer.Read((Property.eType)value, source);
            // Example: 86 passes and 87 throws, and 500 passes while 499 throws. The default 0
            // passed here is itself one of the accepted values.
            return BattleSerializer.Read(default(Property.eType), source);
        }

        /// <summary>
        /// Wrapper for Result. The stream value must be 0, 1 or 2.
        /// </summary>
        internal static object ReadResult(object value, global::ProtoBuf.ProtoReader source)
        {
            // The same unboxing rule applies here to a non-null Result value.
            if (value != null)
                return BattleSerializer.Read((Result)value, source);
            // The default Result, 0, is accepted. A stream value of 3 throws ThrowEnumException
            // from Read(Result).
            return BattleSerializer.Read(default(Result), source);
        }

        /// <summary>
        /// Wrapper for Status. Only 0 and 2 pass, so a stream value of 1 throws.
        /// </summary>
        internal static object ReadStatus(object value, global::ProtoBuf.ProtoReader source)
        {
            // Example: a stream varint of 02 decodes to Status 2, while 01 throws.
            if (value != null)
                return BattleSerializer.Read((Status)value, source);
            // The default Status 0 passed here is an accepted value, though Read(Status) never
            // looks at it.
            return BattleSerializer.Read(default(Status), source);
        }

        /// <summary>
        /// Wrapper for Unit.eType. The accepted range is 1 to 4, so a stream value of 0 throws,
        /// even though 0 is the default passed when value is null.
        /// </summary>
        internal static object ReadUnitType(object value, global::ProtoBuf.ProtoReader source)
        {
            // A non-null value is unboxed to Unit.eType; a boxed value of an unrelated type throws
            // at that point.
            if (value != null)
                return BattleSerializer.Read((Unit.eType)value, source);
            // Example: a stream varint of 4 returns Unit.eType 4, and 5 throws.
            return BattleSerializer.Read(default(Unit.eType), source);
        }

        /// <summary>
        /// Writes an Action as field 1 and fields 4 to 10; fields 2 and 3 are never produced. type
        /// is always emitted, even when it is 0. The five lists are written with one header per
        /// element. The two speeds are skipped when they are 0. A null list and an empty list both
        /// produce no bytes, so a reader cannot tell them apart.
        /// </summary>
        private static void Write(SanGuo.Battle.Action value, global::ProtoBuf.ProtoWriter dest)
        {
            // Exact-type check: any subclass of Action is rejected with ThrowUnexpectedSubtype,
            // because this writer knows only the Action fields listed below.
            if (value.GetType() != typeof(SanGuo.Battle.Action))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SanGuo.Battle.Action), value.GetType());
            // type is read into a local once, so the range check and WriteInt32 below both see the
            // same value.
            SanGuo.Battle.Action.eType eType = value.type;
            // The header is written before the range check, so an out-of-range type throws after
            // bytes have gone out, leaving dest holding a partial message.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // Valid Action.eType values are 0 to 4. Example: type 3 writes tag 08, which is (1 <<
            // 3) | 0, then varint 03. Type 7 throws.
            switch ((int)eType)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    // Every accepted value from 0 to 4 fits in one varint byte, so field 1 always
                    // costs exactly two bytes: 08 and the value.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)eType, dest);
                    break;
                default:
                    // ThrowEnumException throws, so the break after it is never reached. It is
                    // there because C# does not allow a switch section to fall through.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, eType);
                    break;
            }
            // Each Attack becomes a length-delimited sub-item under field 4. StartSubItem reserves
            // space for the length, the nested Write fills in the body, and EndSubItem writes back
            // the real length.
            System.Collections.Generic.List<Attack> attacks = value.attacks;
            // A null attacks list is skipped. A non-null but empty list enters the loop, where
            // MoveNext returns false at once, so both cases emit nothing for field 4.
            if (attacks != null)
            {
                // The list enumerator is disposed in finally, as foreach would do. If the list is
                // changed while it is being written, MoveNext throws InvalidOperationException.
                System.Collections.Generic.List<SanGuo.Battle.Attack>.Enumerator enumerator = attacks.GetEnumerator();
                try
                {
                    // One pass per attack, in list order, so the order of field-4 entries in the
                    // stream follows the list.
                    while (enumerator.MoveNext())
                    {
                        // The element is not null-checked here. A null attack fails once
                        // Write(Attack) calls GetType on it.
                        SanGuo.Battle.Attack attack = enumerator.Current;
                        // WireType.String is protobuf's length-delimited type 2, so this tag is (4
                        // << 3) | 2 = 34, byte 22.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                        // The token returned here must be passed to the matching EndSubItem.
                        // Nested sub-items must close in reverse order of opening, which the
                        // straight-line code here preserves.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(attack, dest);
                        // Everything Write(Attack) emits lands inside this sub-item, including its
                        // nested damages and its own extension data. All of it is counted in the
                        // length that EndSubItem records.
                        BattleSerializer.Write(attack, dest);
                        // This sub-item is closed before the next element's header is written, so
                        // sibling attacks never nest inside one another.
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Buff effects use field 5 with the same sub-item framing as attacks, so each element
            // is tag 2A, then a length, then the BuffEffect body.
            System.Collections.Generic.List<BuffEffect> effects = value.effects;
            if (effects != null)
            {
                // This is the same enumerate-and-frame pattern as for attacks. Changing effects
                // while it is being written makes MoveNext throw.
                System.Collections.Generic.List<SanGuo.Battle.BuffEffect>.Enumerator enumerator = effects.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.BuffEffect buffEffect = enumerator.Current;
                        // (5 << 3) | 2 = 42 decimal, which is the byte 2A named above.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buffEffect, dest);
                        // Write(BuffEffect) always writes unit and buff, each taking at least two
                        // bytes, so the length after 2A is at least 04.
                        BattleSerializer.Write(buffEffect, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Checks use field 6. Each Check always carries three fields, so even an all-zero
            // Check is six bytes plus its tag and length.
            System.Collections.Generic.List<Check> checks = value.checks;
            if (checks != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Check>.Enumerator enumerator = checks.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Check check = enumerator.Current;
                        // (6 << 3) | 2 = 50 decimal, byte 32, comes before every Check.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(check, dest);
                        // With all three fields present, a Check of unit 1, hp 0, anger 0 becomes
                        // 32 06 08 01 10 00 18 00 inside the Action.
                        BattleSerializer.Write(check, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // randnum is written unpacked, with tag 38, which is (7 << 3) | 0, before every value.
            // Example: [5, 300] becomes 38 05 38 AC 02, because 300 needs two varint bytes.
            System.Collections.Generic.List<uint> randnums = value.randnum;
            if (randnums != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = randnums.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint randnum = enumerator.Current;
                        // One header per value means n values cost n tag bytes. The readers also
                        // accept the packed form, which this writer never emits.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                        // WriteUInt32 emits the unsigned value as a varint. Values 0 to 127 take
                        // one byte, 128 to 16383 take two, and values from 2^28 upwards take five.
                        global::ProtoBuf.ProtoWriter.WriteUInt32(randnum, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Passive effects use field 8 as nested messages, tag 42.
            System.Collections.Generic.List<PassiveEffect> passives = value.passives;
            if (passives != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.PassiveEffect>.Enumerator enumerator = passives.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.PassiveEffect passiveEffect = enumerator.Current;
                        // (8 << 3) | 2 = 66 decimal, which is the hex byte 42.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(passiveEffect, dest);
                        // Write(PassiveEffect) writes nothing when all its fields are 0 or null
                        // and no extension data is kept. Such an element appears as just 42 00.
                        BattleSerializer.Write(passiveEffect, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // A zero attack_speed is omitted entirely. A reader then sees no field 9 and does not
            // assign the property.
            uint attackSpeed = value.attack_speed;
            // The field-9 tag is (9 << 3) | 0 = 72, byte 48. An attack_speed of 150 is written as
            // 48 96 01.
            if (attackSpeed != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(attackSpeed, dest);
            }
            // defend_speed follows the same rule under field 10. The numbers 9 and 10 are specific
            // to Action; GroundInfo and Report carry fields with the same names under different
            // numbers.
            uint defendSpeed = value.defend_speed;
            // The field-10 tag is (10 << 3) | 0 = 80, byte 50.
            if (defendSpeed != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(defendSpeed, dest);
            }
            // Unknown fields kept when this object was read are written after all known fields.
            // Their bytes survive a read-then-write cycle, but they now come after field 10 rather
            // than in their original position.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Decodes an Action from the current message or sub-item. It loops until ReadFieldHeader
        /// returns 0, which marks the end of the enclosing item. When value is null the object is
        /// created on the first field seen, and each created instance is passed to NoteObject so
        /// the reader records it. If no field arrives at all, a new empty Action is still created,
        /// so the result is never null.
        /// </summary>
        private static SanGuo.Battle.Action Read(SanGuo.Battle.Action value, global::ProtoBuf.ProtoReader source)
        {
            // fieldNumber only selects the switch case. The reader also keeps the current number
            // in source.FieldNumber, which the repeated-field cases save before their do/while
            // loops.
            int fieldNumber;
            // The field number picks a case; the wire type is not checked here. Each case reads
            // its payload in the encoding the writer uses, except the repeated uint cases, which
            // branch on the wire type.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                // Every case begins with the same create-on-first-field block. The Action is
                // therefore created by whichever field arrives first, and fields may arrive in any
                // order.
                switch (fieldNumber)
                {
                    case 1:
                        // value is non-null when a caller passed an existing Action to fill. In
                        // that case no new object is made, and the stream's scalar fields
                        // overwrite that object's values.
                        if (value == null)
                        {
                            SanGuo.Battle.Action newAction = new SanGuo.Battle.Action();
                            // NoteObject registers the instance with the reader as soon as it
                            // exists, before any of its fields are filled.
                            global::ProtoBuf.ProtoReader.NoteObject(newAction, source);
                            value = newAction;
                        }
                        // The raw int is range-checked before the cast, so a value outside 0 to 4
                        // throws rather than being stored as an undefined enum member.
                        int typeValue = source.ReadInt32();
                        // The check runs before the cast because ReadInt32 returns a raw int; a
                        // cast alone would store any number.
                        switch (typeValue)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Action.eType), typeValue);
                                break;
                        }
                        // The cast happens only after the check has passed; ThrowEnumException
                        // does not return for invalid values.
                        value.type = (SanGuo.Battle.Action.eType)typeValue;
                        // Every case ends with continue, which returns to the header loop; none of
                        // them breaks out of the switch.
                        continue;
                    // Field 4 collects Attack messages. The first header was already consumed by
                    // the outer loop, so the do/while reads that element before looking for more.
                    case 4:
                        if (value == null)
                        {
                            SanGuo.Battle.Action newAction = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(newAction, source);
                            value = newAction;
                        }
                        System.Collections.Generic.List<SanGuo.Battle.Attack> attacks = value.attacks;
                        if (attacks == null)
                            attacks = new System.Collections.Generic.List<SanGuo.Battle.Attack>();
                        // The field number is saved so TryReadFieldHeader consumes the next header
                        // only while it repeats field 4. Example: headers 4, 4, 9 read two attacks
                        // in this loop, and field 9 is then handled on the next pass of the outer
                        // loop.
                        int attacksField = source.FieldNumber;
                        // A do/while is used rather than a while. The header that brought control
                        // here is already consumed, so its element must be read before
                        // TryReadFieldHeader is asked about the next one.
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Attack> attackList = attacks;
                            // StartSubItem reads the length prefix and limits the nested Read to
                            // that many bytes, so the child's loop stops at its own boundary
                            // instead of consuming the parent's remaining fields.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // null is passed so each repeated element is decoded into a brand-new
                            // Attack and never merged with an earlier one.
                            SanGuo.Battle.Attack attack = BattleSerializer.Read((SanGuo.Battle.Attack)null, source);
                            // EndSubItem restores the parent's read limit. The next header read
                            // then belongs to the Action again rather than to the Attack just
                            // finished.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            attackList.Add(attack);
                        }
                        while (source.TryReadFieldHeader(attacksField));
                        // When TryReadFieldHeader meets a different field, that header is left
                        // unread. The outer loop's ReadFieldHeader picks it up on its next pass.
                        continue;
                    // Field 5 holds BuffEffect elements, read with the same
                    // one-element-per-sub-item loop as field 4.
                    case 5:
                        if (value == null)
                        {
                            SanGuo.Battle.Action newAction = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(newAction, source);
                            value = newAction;
                        }
                        System.Collections.Generic.List<SanGuo.Battle.BuffEffect> effects = value.effects;
                        if (effects == null)
                            effects = new System.Collections.Generic.List<SanGuo.Battle.BuffEffect>();
                        // The number is saved before the loop because the nested Read(BuffEffect)
                        // overwrites source.FieldNumber as it reads the effect's own headers.
                        int effectsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.BuffEffect> buffEffectList = effects;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes Read(BuffEffect) build a separate object for each
                            // element instead of merging them.
                            SanGuo.Battle.BuffEffect buffEffect = BattleSerializer.Read((SanGuo.Battle.BuffEffect)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            buffEffectList.Add(buffEffect);
                        }
                        while (source.TryReadFieldHeader(effectsField));
                        continue;
                    // Field 6 holds Check elements, each framed in its own length-delimited
                    // sub-item.
                    case 6:
                        if (value == null)
                        {
                            SanGuo.Battle.Action newAction = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(newAction, source);
                            value = newAction;
                        }
                        System.Collections.Generic.List<SanGuo.Battle.Check> checks = value.checks;
                        if (checks == null)
                            checks = new System.Collections.Generic.List<SanGuo.Battle.Check>();
                        // The number is saved for the same reason as effectsField: Read(Check)
                        // changes source.FieldNumber while reading unit, hp and anger.
                        int checksField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Check> checkList = checks;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Write(Check) always sends all three fields, so each Check decoded
                            // from that writer's output has unit, hp and anger assigned.
                            SanGuo.Battle.Check check = BattleSerializer.Read((SanGuo.Battle.Check)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            checkList.Add(check);
                        }
                        while (source.TryReadFieldHeader(checksField));
                        continue;
                    // Field 7 is the repeated uint randnum. Unlike the message lists, it may
                    // arrive either packed or unpacked.
                    case 7:
                        if (value == null)
                        {
                            // This block assigns the new Action to value before calling
                            // NoteObject, rather than using a temporary. The object noted and the
                            // object filled are the same either way.
                            value = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        System.Collections.Generic.List<uint> uintList = value.randnum;
                        if (uintList == null)
                            uintList = new System.Collections.Generic.List<uint>();
                        // Accepts both encodings of a repeated uint. Packed input is one
                        // length-delimited block of varints; for example, [5, 300] packed is 3A 03
                        // 05 AC 02 and is read until HasSubValue reports the end of the block.
                        // Unpacked input has one header per value, which is the only form the
                        // writer produces.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // HasSubValue returns false at the end of the packed block, so an
                            // empty packed block, 3A 00, adds no values.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                uintList.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            // After the packed block this case is finished. A later packed block
                            // or unpacked entry for field 7 enters the case again from the outer
                            // loop.
                            continue;
                        }
                        // Unpacked path: this varint's header was already consumed by the outer
                        // loop, and TryReadFieldHeader then pulls in any directly following
                        // field-7 values.
                        int randnumField = source.FieldNumber;
                        // Unpacked input 38 05 38 AC 02 runs this loop twice, adding 5 and then
                        // 300, because TryReadFieldHeader matches the second 38.
                        do
                        {
                            uintList.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(randnumField));
                        continue;
                    // Field 8 holds PassiveEffect elements, each in its own sub-item.
                    case 8:
                        if (value == null)
                        {
                            value = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        System.Collections.Generic.List<PassiveEffect> passives = value.passives;
                        if (passives == null)
                            passives = new System.Collections.Generic.List<SanGuo.Battle.PassiveEffect>();
                        // The number is saved because Read(PassiveEffect) reads its own headers
                        // and changes source.FieldNumber.
                        int passivesField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.PassiveEffect> passiveEffectList = passives;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // An empty sub-item, 42 00, still produces a new PassiveEffect through
                            // the fallback in Read(PassiveEffect).
                            SanGuo.Battle.PassiveEffect passiveEffect = BattleSerializer.Read((SanGuo.Battle.PassiveEffect)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            passiveEffectList.Add(passiveEffect);
                        }
                        while (source.TryReadFieldHeader(passivesField));
                        continue;
                    case 9:
                        if (value == null)
                        {
                            value = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // A plain unsigned varint. If field 9 occurs more than once, the last
                        // occurrence wins.
                        value.attack_speed = source.ReadUInt32();
                        continue;
                    // Field 10 mirrors field 9. If neither appears in the stream, both speeds keep
                    // their previous values.
                    case 10:
                        if (value == null)
                        {
                            value = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        value.defend_speed = source.ReadUInt32();
                        continue;
                    // Every number without its own case arrives here, so fields 2 and 3 and
                    // anything above 10 share one path.
                    default:
                        if (value == null)
                        {
                            SanGuo.Battle.Action newAction = new SanGuo.Battle.Action();
                            global::ProtoBuf.ProtoReader.NoteObject(newAction, source);
                            value = newAction;
                        }
                        // Field numbers 2 and 3, and anything above 10, land here. The whole raw
                        // field is copied into the object's extension storage so that
                        // Write(Action) can replay it.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        // AppendExtensionData consumes the field's payload as well as keeping it,
                        // so the loop resumes at the next header whatever the unknown field's wire
                        // type was.
                        continue;
                }
            }
            // Reached with a non-null value whenever at least one field was read; otherwise the
            // sub-item was empty, which cannot come from Write(Action) because type is always
            // written.
            if (value != null)
                return value;
            // This is reached only when no field arrived and value was null, as with an empty
            // sub-item 22 00 inside a Match. The result is noted like any other created Action.
            SanGuo.Battle.Action action = new SanGuo.Battle.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, source);
            return action;
        }

        /// <summary>
        /// The root-level form of the enum: it wraps the value as field 1 so that a bare enum still
        /// forms a valid message. The 0 to 4 check is the same as for the type field inside Action.
        /// </summary>
        private static void Write(SanGuo.Battle.Action.eType value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header goes first and the check second, so a bad value leaves 08 in dest before
            // the exception.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    // Each accepted value takes one varint byte, so the output is one of 08 00 to
                    // 08 04.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// Reads one varint int and validates it against 0 to 4; the incoming value argument is
        /// never consulted. It reads no field header itself.
        /// </summary>
        private static SanGuo.Battle.Action.eType Read(SanGuo.Battle.Action.eType value, global::ProtoBuf.ProtoReader source)
        {
            // A negative stored value falls to the default case and throws, because only 0 to 4
            // are listed.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.Action.eType), enumValue);
                    break;
            }
            // The cast runs only after the check has passed, so the returned value always lies
            // between 0 and 4.
            return (SanGuo.Battle.Action.eType)enumValue;
        }

        /// <summary>
        /// Writes an Attack as fields 1 to 5 and 8 to 13; fields 6 and 7 are never produced. type
        /// and attacker are always emitted. skill, hp and anger are omitted when 0. cooperators,
        /// damages, targets, stateBuffs, guards and passiveEffects are repeated entries.
        /// </summary>
        private static void Write(Attack value, global::ProtoBuf.ProtoWriter dest)
        {
            // value.GetType() is the first call, so a null Attack fails here before anything is
            // written.
            if (value.GetType() != typeof(Attack))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Attack), value.GetType());
            // Attack.eType accepts only 1 to 10, so an Attack whose type is 0 throws here. type
            // must be set before the Attack is written.
            Attack.eType eType = value.type;
            // The tag is written before the range check, so an Attack with type 0 leaves 08 in
            // dest when it throws.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)eType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    // Each accepted value from 1 to 10 is one varint byte, so field 1 is always
                    // two bytes; type 10, for example, is 08 0A.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)eType, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, eType);
                    break;
            }
            // attacker is written unconditionally, so an attacker id of 0 still costs two bytes:
            // tag 10, which is (2 << 3) | 0, then 00.
            uint attacker = value.attacker;
            // An attacker of 300 is written as 10 AC 02: the tag, then 300 as two varint bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(attacker, dest);
            // cooperators go under field 3, one tag 18 per id. An empty list writes nothing.
            System.Collections.Generic.List<uint> cooperators = value.cooperators;
            // A null or an empty cooperators list writes nothing, so on read the two cannot be
            // told apart.
            if (cooperators != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = cooperators.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint cooperator = enumerator.Current;
                        // (3 << 3) | 0 = 24, byte 18. Cooperators [2, 3] become 18 02 18 03.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(cooperator, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // A skill of 0 is omitted. On read, a missing field 4 leaves skill unassigned.
            uint skill = value.skill;
            if (skill != 0)
            {
                // A skill of 200 is written as 20 C8 01: the tag (4 << 3) | 0 = 32, then 200 as
                // two varint bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(skill, dest);
            }

            // Damages are nested under field 5. A Damage can hold further Damage entries in its
            // damageother list, so this call can recurse through several levels.
            System.Collections.Generic.List<Damage> damages = value.damages;
            // Each damage is framed separately, so every entry costs a tag byte, a length and the
            // Damage body.
            if (damages != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Damage>.Enumerator enumerator = damages.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Damage damage = enumerator.Current;
                        // (5 << 3) | 2 = 42, byte 2A, comes before each Damage.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(damage, dest);
                        // Write(Damage) always writes unit, so each damage body is at least two
                        // bytes and its length byte is never 00.
                        BattleSerializer.Write(damage, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }

            // targets use field 8, one tag 40 per id. Because this writer never produces 6 or 7,
            // any field 6 or 7 in the input ends up in extension data when read.
            System.Collections.Generic.List<uint> targets = value.targets;
            // A null or an empty targets list writes nothing.
            if (targets != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = targets.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint target = enumerator.Current;
                        // (8 << 3) | 0 = 64, byte 40. Targets [3, 4] become 40 03 40 04.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(target, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // hp is a signed int written as SignedVariant (ZigZag), which keeps small negatives
            // short. -5 maps to 9 and takes one byte, whereas a plain varint of -5 would take ten
            // bytes.
            int hp = value.hp;
            if (hp != 0)
            {
                // On the wire the tag still carries wire type 0 (byte 48 for field 9).
                // SignedVariant only selects the ZigZag transform, which the reader must undo with
                // Hint. Example: hp -5 writes 48 09.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.SignedVariant, dest);
                // The SignedVariant header makes WriteInt32 apply ZigZag. hp 100 becomes 200,
                // written C8 01, and hp -1 becomes 1, written 01.
                global::ProtoBuf.ProtoWriter.WriteInt32(hp, dest);
            }

            // stateBuffs go under field 10, one tag 50 per id, unpacked.
            System.Collections.Generic.List<uint> stateBuffs = value.stateBuffs;
            if (stateBuffs != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = stateBuffs.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint stateBuff = enumerator.Current;
                        // (10 << 3) | 0 = 80, which is the tag byte 50 for every state buff id.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(stateBuff, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // guards are nested messages under field 11, tag (11 << 3) | 2 = 90, byte 5A.
            System.Collections.Generic.List<Guard> guards = value.guards;
            if (guards != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Guard>.Enumerator enumerator = guards.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Guard guard = enumerator.Current;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(guard, dest);
                        // Write(Guard) always writes unit and guarder, so each guard body is at
                        // least four bytes.
                        BattleSerializer.Write(guard, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // anger is ZigZag-encoded like hp, under field 12. -1 becomes 1 and 1 becomes 2, so
            // both take one byte.
            int anger = value.anger;
            if (anger != 0)
            {
                // (12 << 3) | 0 = 96, byte 60. anger -1 writes 60 01 and anger 1 writes 60 02.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.SignedVariant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(anger, dest);
            }
            // passiveEffects go under field 13, tag 6A, each as a nested sub-item.
            System.Collections.Generic.List<PassiveEffect> passiveEffects = value.passiveEffects;
            if (passiveEffects != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.PassiveEffect>.Enumerator enumerator = passiveEffects.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.PassiveEffect passiveEffect = enumerator.Current;
                        // Write(PassiveEffect) can produce an empty body, so a PassiveEffect with
                        // every field unset appears as 6A 00.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(passiveEffect, dest);
                        BattleSerializer.Write(passiveEffect, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // An Attack's extension data follows its field-13 entries.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(Attack). Fields 6 and 7, and any number above 13, fall into the
        /// default branch and are kept as extension data. Fields are handled in the order they
        /// arrive, so their order in the stream does not matter, and a repeated scalar field keeps
        /// its last value.
        /// </summary>
        private static Attack Read(Attack value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // The loop ends when ReadFieldHeader returns 0, at the end of this Attack's sub-item
            // or of the stream.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    // Whichever field arrives first creates the Attack, so the writer's ascending
                    // order is not required on input.
                    case 1:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        // Same 1 to 10 check as the writer, so a stream value of 0 throws here
                        // rather than being stored.
                        int typeValue = source.ReadInt32();
                        switch (typeValue)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Attack.eType), typeValue);
                                break;
                        }
                        // The cast runs only after the check, so value.type always lies between 1
                        // and 10.
                        value.type = (SanGuo.Battle.Attack.eType)typeValue;
                        continue;
                    // Field 2 is attacker. An Attack decoded from input that lacks field 2 leaves
                    // attacker unassigned.
                    case 2:
                        if (value == null)
                        {
                            SanGuo.Battle.Attack newAttack = new SanGuo.Battle.Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        // attacker is an unsigned varint; a negative-looking value cannot occur
                        // because uint has no sign.
                        value.attacker = source.ReadUInt32();
                        continue;
                    // Field 3 is cooperators, a repeated uint that may arrive packed or unpacked.
                    case 3:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        System.Collections.Generic.List<uint> cooperators = value.cooperators;
                        if (cooperators == null)
                            cooperators = new System.Collections.Generic.List<uint>();
                        // cooperators accept packed or unpacked input, as the repeated uint fields
                        // of Action do.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed cooperators block arrives as tag 1A, which is (3 << 3) | 2
                            // = 26. For example, 1A 02 02 03 yields ids 2 and 3.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                cooperators.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        // The number is saved so the unpacked loop continues only while the
                        // following headers repeat field 3.
                        int cooperatorsField = source.FieldNumber;
                        do
                        {
                            // Each pass reads one unpacked id, so 18 02 18 03 runs two passes.
                            cooperators.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(cooperatorsField));
                        continue;
                    case 4:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        // If field 4 appears more than once, the later value wins.
                        value.skill = source.ReadUInt32();
                        continue;
                    case 5:
                        if (value == null)
                        {
                            SanGuo.Battle.Attack newAttack = new SanGuo.Battle.Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        System.Collections.Generic.List<Damage> damages = value.damages;
                        if (damages == null)
                            damages = new System.Collections.Generic.List<SanGuo.Battle.Damage>();
                        // The number is saved because Read(Damage) reads its own headers and moves
                        // source.FieldNumber.
                        int damagesField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Damage> damageList = damages;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each damage is decoded fresh from null inside its own sub-item. Its
                            // own nested damageother entries recurse back into this same
                            // Read(Damage).
                            SanGuo.Battle.Damage damage = BattleSerializer.Read((SanGuo.Battle.Damage)null, source);
                            // Restores the Attack's read limit after the Damage's sub-item,
                            // including any damageother levels nested inside it.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            damageList.Add(damage);
                        }
                        while (source.TryReadFieldHeader(damagesField));
                        continue;
                    case 8:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        System.Collections.Generic.List<uint> targets = value.targets;
                        if (targets == null)
                            targets = new System.Collections.Generic.List<uint>();
                        // targets handle both encodings: WireType.String means a packed block,
                        // anything else is a single unpacked value.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed targets block has tag 42, which is (8 << 3) | 2 = 66. For
                            // example, 42 02 03 04 yields targets 3 and 4.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                targets.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int targetsField = source.FieldNumber;
                        do
                        {
                            // Unpacked input 40 03 40 04 runs two passes of this loop.
                            targets.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(targetsField));
                        continue;
                    case 9:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        // Hint tells the reader that this varint was ZigZag-encoded, so ReadInt32
                        // decodes it back. Without it, a written -5 (stored as 9) would read as 9.
                        source.Hint(global::ProtoBuf.WireType.SignedVariant);
                        // With the hint in place, a stored 9 decodes to -5 and a stored 200 to
                        // 100.
                        value.hp = source.ReadInt32();
                        continue;
                    case 10:
                        if (value == null)
                        {
                            // The new Attack is created directly into value here. The effect is
                            // the same as the temporary used by the other cases.
                            value = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        System.Collections.Generic.List<uint> stateBuffs = value.stateBuffs;
                        if (stateBuffs == null)
                            stateBuffs = new System.Collections.Generic.List<uint>();
                        // A packed stateBuffs block has tag 52, which is (10 << 3) | 2 = 82.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                stateBuffs.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int stateBuffsField = source.FieldNumber;
                        do
                        {
                            stateBuffs.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(stateBuffsField));
                        continue;
                    case 11:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        System.Collections.Generic.List<Guard> guards = value.guards;
                        if (guards == null)
                            guards = new System.Collections.Generic.List<SanGuo.Battle.Guard>();
                        // The number is saved because Read(Guard) changes source.FieldNumber while
                        // reading unit, elem and guarder.
                        int guardsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Guard> guardList = guards;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each guard is decoded from null, so repeated guards never merge.
                            SanGuo.Battle.Guard guard = BattleSerializer.Read((SanGuo.Battle.Guard)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            guardList.Add(guard);
                        }
                        while (source.TryReadFieldHeader(guardsField));
                        continue;
                    case 12:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        // The same hint for anger. Writer and reader must agree on SignedVariant
                        // for fields 9 and 12, or the signs are lost.
                        source.Hint(global::ProtoBuf.WireType.SignedVariant);
                        // With the hint, a stored 1 decodes to -1 and a stored 2 to 1.
                        value.anger = source.ReadInt32();
                        continue;
                    case 13:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        System.Collections.Generic.List<PassiveEffect> passiveEffects = value.passiveEffects;
                        if (passiveEffects == null)
                            passiveEffects = new System.Collections.Generic.List<SanGuo.Battle.PassiveEffect>();
                        // The number is saved before Read(PassiveEffect) moves source.FieldNumber.
                        int passiveEffectsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.PassiveEffect> passiveEffectList = passiveEffects;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            SanGuo.Battle.PassiveEffect passiveEffect = BattleSerializer.Read((SanGuo.Battle.PassiveEffect)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            passiveEffectList.Add(passiveEffect);
                        }
                        while (source.TryReadFieldHeader(passiveEffectsField));
                        continue;
                    // Fields 6, 7 and anything above 13 reach this case.
                    default:
                        if (value == null)
                        {
                            Attack newAttack = new Attack();
                            global::ProtoBuf.ProtoReader.NoteObject(newAttack, source);
                            value = newAttack;
                        }
                        // Unknown fields are copied intact, including their wire type, so the
                        // length-delimited data of a field 6 or 7 is preserved byte for byte.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            // An empty Attack sub-item, such as 22 00 inside an Action, comes back as a new Attack
            // with no field assigned.
            if (value != null)
                return value;
            Attack attack = new Attack();
            global::ProtoBuf.ProtoReader.NoteObject(attack, source);
            return attack;
        }

        /// <summary>
        /// Root form of Attack.eType as field 1. Unlike Action.eType, 0 is rejected here too.
        /// </summary>
        private static void Write(Attack.eType value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is written before the check, so a value of 0 leaves 08 in dest when it
            // throws.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    // Accepted values produce 08 01 to 08 0A, always two bytes.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// Validates 1 to 10 and casts; the value parameter plays no part.
        /// </summary>
        private static Attack.eType Read(Attack.eType value, global::ProtoBuf.ProtoReader source)
        {
            // Only the varint is read here; the type field of any enclosing message plays no part.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.Attack.eType), enumValue);
                    break;
            }
            // The cast runs only after the check, so the result always lies between 1 and 10.
            return (SanGuo.Battle.Attack.eType)enumValue;
        }

        /// <summary>
        /// buff (field 1) is always written, even when 0. change (field 2) is a nested Property,
        /// written only when non-null.
        /// </summary>
        private static void Write(BuffAttach value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check as the other writers; a null BuffAttach fails at GetType.
            if (value.GetType() != typeof(BuffAttach))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BuffAttach), value.GetType());
            uint buff = value.buff;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // A buff of 0 still writes 08 00, so a BuffAttach body is never empty.
            global::ProtoBuf.ProtoWriter.WriteUInt32(buff, dest);
            Property change = value.change;
            // When change is null, no field 2 is written and the reader leaves change as it was.
            if (change != null)
            {
                // (2 << 3) | 2 = 18, byte 12.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(change, dest);
                // Write(Property) always writes prop and value, so the change body is at least
                // four bytes.
                BattleSerializer.Write(change, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Any kept extension data follows field 2.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// For field 2 the current change object is passed to Read(Property), so it is filled in
        /// place. Two field-2 entries in one stream therefore combine into one Property, with later
        /// scalar fields overwriting earlier ones.
        /// </summary>
        private static BuffAttach Read(BuffAttach value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // Fields are handled in whatever order they arrive in this BuffAttach's sub-item.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            BuffAttach newBuffAttach = new BuffAttach();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffAttach, source);
                            value = newBuffAttach;
                        }
                        // A later field 1 overwrites an earlier buff value.
                        value.buff = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            BuffAttach newBuffAttach = new BuffAttach();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffAttach, source);
                            value = newBuffAttach;
                        }
                        // The current change is read first so that Read(Property) fills that same
                        // object. When it is null, Read(Property) creates a new Property.
                        Property change = value.change;
                        // StartSubItem limits Read(Property) to the field-2 length, so it stops
                        // before any further BuffAttach fields.
                        global::ProtoBuf.SubItemToken changeToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        Property readChange = BattleSerializer.Read(change, source);
                        // Returns the reader to the BuffAttach's own limit before the next header
                        // is read.
                        global::ProtoBuf.ProtoReader.EndSubItem(changeToken, source);
                        // Read(Property) returns a new object rather than null when change was
                        // null, so this assignment is what attaches that new Property.
                        if (readChange != null)
                        {
                            // The result is stored back, so a Property created because change was
                            // null becomes the field's value.
                            value.change = readChange;
                            continue;
                        }
                        continue;
                    // Any number other than 1 or 2 arrives here.
                    default:
                        if (value == null)
                        {
                            BuffAttach newBuffAttach = new BuffAttach();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffAttach, source);
                            value = newBuffAttach;
                        }
                        // Any field other than 1 or 2 is kept as extension data on the BuffAttach.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            // This fallback runs for an empty BuffAttach sub-item, which Write(BuffAttach) never
            // produces because buff is always written.
            BuffAttach buffAttach = new BuffAttach();
            global::ProtoBuf.ProtoReader.NoteObject(buffAttach, source);
            return buffAttach;
        }

        /// <summary>
        /// type (field 1) is omitted when 0; any other value outside 0 to 2 throws. attach (field
        /// 2) and detach (field 3) are single nested messages written when non-null. effects (field
        /// 4) are repeated nested BuffEffect messages.
        /// </summary>
        private static void Write(BuffChange value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null BuffChange fails at GetType.
            if (value.GetType() != typeof(BuffChange))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BuffChange), value.GetType());
            // type is read into a local so the zero test, the range check and WriteInt32 all see
            // one value.
            BuffChange.eType type = value.type;
            // Comparing the enum with the literal 0 is allowed in C# without a cast, and skips the
            // header for the default value.
            if (type != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // Only values 1 and 2 reach this switch in practice because 0 was filtered above.
                // Any other non-zero value throws after the header is written.
                switch ((int)type)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Only 1 or 2 reach this point, giving 08 01 or 08 02.
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)type, dest);
                        break;
                    default:
                        // Any other non-zero value leaves 08 in dest before the exception.
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, type);
                        break;
                }
            }
            BuffAttach attach = value.attach;
            // When attach is null, no field 2 is written.
            if (attach != null)
            {
                // attach is framed as tag 12, which is (2 << 3) | 2, then the length, then the
                // BuffAttach body.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(attach, dest);
                // Write(BuffAttach) always writes buff, so the attach body is never empty.
                BattleSerializer.Write(attach, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            BuffDetach detach = value.detach;
            // When detach is null, no field 3 is written.
            if (detach != null)
            {
                // detach uses tag 1A under field 3.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(detach, dest);
                // Write(BuffDetach) can produce an empty body when elem is 0, buffs is null or
                // empty and no extension data is kept, giving 1A 00.
                BattleSerializer.Write(detach, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            System.Collections.Generic.List<BuffEffect> effects = value.effects;
            // Each effect is written as its own sub-item.
            if (effects != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.BuffEffect>.Enumerator enumerator = effects.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.BuffEffect buffEffect = enumerator.Current;
                        // Each effect is tag 22 under field 4.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buffEffect, dest);
                        // Write(BuffEffect) always writes unit and buff, so each effect takes at
                        // least four body bytes.
                        BattleSerializer.Write(buffEffect, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Extension data comes after field 4.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// attach and detach are filled in place, as BuffAttach.change is, so repeated field-2 or
        /// field-3 entries combine. effects get a new BuffEffect per entry. Any other field number
        /// is kept as extension data.
        /// </summary>
        private static BuffChange Read(BuffChange value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // The loop runs until this BuffChange's sub-item is used up.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            BuffChange newBuffChange = new BuffChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffChange, source);
                            value = newBuffChange;
                        }
                        // Enum check 0 to 2. Write(BuffChange) never emits 0, but an explicit 0 in
                        // the input is still accepted and stored.
                        int typeValue = source.ReadInt32();
                        switch (typeValue)
                        {
                            case 0:
                            case 1:
                            case 2:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.BuffChange.eType), typeValue);
                                break;
                        }
                        // A 0 read from the stream is stored as is, although Write(BuffChange)
                        // would leave it out again.
                        value.type = (SanGuo.Battle.BuffChange.eType)typeValue;
                        continue;
                    case 2:
                        if (value == null)
                        {
                            BuffChange newBuffChange = new BuffChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffChange, source);
                            value = newBuffChange;
                        }
                        // The existing attach is read first so that Read(BuffAttach) can fill it
                        // in place.
                        BuffAttach attach = value.attach;
                        global::ProtoBuf.SubItemToken attachToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing attach object, or null, is filled from the sub-item bounded
                        // by attachToken.
                        BuffAttach readAttach = BattleSerializer.Read(attach, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(attachToken, source);
                        // Read(BuffAttach) creates a new BuffAttach when attach was null, and this
                        // store attaches it to the BuffChange.
                        if (readAttach != null)
                        {
                            value.attach = readAttach;
                            continue;
                        }
                        continue;
                    case 3:
                        if (value == null)
                        {
                            BuffChange newBuffChange = new BuffChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffChange, source);
                            value = newBuffChange;
                        }
                        // Same pattern for detach: the current object is read first so
                        // Read(BuffDetach) can add to it.
                        BuffDetach detach = value.detach;
                        global::ProtoBuf.SubItemToken detachToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Same fill-in-place rule for detach.
                        BuffDetach readDetach = BattleSerializer.Read(detach, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(detachToken, source);
                        if (readDetach != null)
                        {
                            // Stores the object Read(BuffDetach) returned, which is new when
                            // detach was null.
                            value.detach = readDetach;
                            continue;
                        }
                        continue;
                    case 4:
                        if (value == null)
                        {
                            BuffChange newBuffChange = new BuffChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffChange, source);
                            value = newBuffChange;
                        }
                        System.Collections.Generic.List<BuffEffect> effects = value.effects;
                        if (effects == null)
                            effects = new System.Collections.Generic.List<SanGuo.Battle.BuffEffect>();
                        // The number is saved because Read(BuffEffect) changes source.FieldNumber
                        // while reading each effect.
                        int effectsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.BuffEffect> buffEffectList = effects;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each effect starts from null inside its own sub-item.
                            SanGuo.Battle.BuffEffect buffEffect = BattleSerializer.Read((SanGuo.Battle.BuffEffect)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            buffEffectList.Add(buffEffect);
                        }
                        while (source.TryReadFieldHeader(effectsField));
                        continue;
                    default:
                        if (value == null)
                        {
                            BuffChange newBuffChange = new BuffChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffChange, source);
                            value = newBuffChange;
                        }
                        // Any number above 4 is kept here as extension data.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            BuffChange buffChange = new BuffChange();
            global::ProtoBuf.ProtoReader.NoteObject(buffChange, source);
            return buffChange;
        }

        /// <summary>
        /// Root form of BuffChange.eType, always written as field 1, including the value 0, unlike
        /// the field inside BuffChange.
        /// </summary>
        private static void Write(BuffChange.eType value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is always written, so even 0 becomes 08 00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 0:
                case 1:
                case 2:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// Reads and validates 0 to 2; the parameter is not used.
        /// </summary>
        private static BuffChange.eType Read(BuffChange.eType value, global::ProtoBuf.ProtoReader source)
        {
            // Only the varint is read; the result depends on nothing but the stream.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 0:
                case 1:
                case 2:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.BuffChange.eType), enumValue);
                    break;
            }
            return (SanGuo.Battle.BuffChange.eType)enumValue;
        }

        /// <summary>
        /// elem is omitted when 0. buffs is a repeated uint under field 2, one tag 10 per id.
        /// </summary>
        private static void Write(BuffDetach value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null BuffDetach fails at GetType.
            if (value.GetType() != typeof(BuffDetach))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BuffDetach), value.GetType());
            uint elem = value.elem;
            if (elem != 0)
            {
                // For example, an elem of 5 writes 08 05.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(elem, dest);
            }
            System.Collections.Generic.List<uint> buffs = value.buffs;
            if (buffs != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = buffs.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint buff = enumerator.Current;
                        // (2 << 3) | 0 = 16, byte 10. buffs [7, 8] unpacked are 10 07 10 08, the
                        // unpacked counterpart of the packed 12 02 07 08 that Read accepts.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(buff, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Extension data comes after the buffs entries.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// elem is a single varint, and buffs accepts packed or unpacked input. All other field
        /// numbers are stored as extension data.
        /// </summary>
        private static BuffDetach Read(BuffDetach value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // Unit ids and elem are read in whatever order they arrive.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            BuffDetach newBuffDetach = new BuffDetach();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffDetach, source);
                            value = newBuffDetach;
                        }
                        // If field 1 appears more than once, the later elem wins.
                        value.elem = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            BuffDetach newBuffDetach = new BuffDetach();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffDetach, source);
                            value = newBuffDetach;
                        }
                        System.Collections.Generic.List<uint> uintList = value.buffs;
                        if (uintList == null)
                            uintList = new System.Collections.Generic.List<uint>();
                        // A packed block is tag 12 with a byte length followed by varints, e.g. 12
                        // 02 07 08 for ids 7 and 8.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                uintList.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        // The number is saved so the unpacked loop stops at the first header that
                        // is not field 2.
                        int buffsField = source.FieldNumber;
                        do
                        {
                            // Each pass adds one unpacked id, so 10 07 10 08 runs two passes.
                            uintList.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(buffsField));
                        continue;
                    default:
                        if (value == null)
                        {
                            BuffDetach newBuffDetach = new BuffDetach();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffDetach, source);
                            value = newBuffDetach;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            BuffDetach buffDetach = new BuffDetach();
            global::ProtoBuf.ProtoReader.NoteObject(buffDetach, source);
            return buffDetach;
        }

        /// <summary>
        /// unit (field 1) and buff (field 2) are always written. change (4), status (5), detach
        /// (6), rebirth (7) and OtherChanges (8) are written only when set. Field 3 is never
        /// produced.
        /// </summary>
        private static void Write(BuffEffect value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null BuffEffect fails at GetType.
            if (value.GetType() != typeof(BuffEffect))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BuffEffect), value.GetType());
            uint unit = value.unit;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // unit and buff are both unconditional. With unit 3 and buff 9 the body begins 08 03
            // 10 09.
            global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            uint buff = value.buff;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(buff, dest);
            Property change = value.change;
            if (change != null)
            {
                // (4 << 3) | 2 = 34, byte 22.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(change, dest);
                // Write(Property) always writes prop and value, so this sub-item is at least four
                // bytes.
                BattleSerializer.Write(change, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // status is omitted when 0. The accepted Status set is 0 and 2, so a non-zero status
            // must be 2; a status of 1 throws.
            Status status = value.status;
            if (status != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                // The header 28 is written before the check, so a status of 1 leaves 28 in dest
                // before the exception.
                switch ((int)status)
                {
                    case 0:
                    case 2:
                        // Only 2 reaches this point in practice, giving 28 02.
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)status, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, status);
                        break;
                }
            }
            // detach is written only when true, as tag 30 followed by 01. false and absent decode
            // the same way.
            bool detach = value.detach;
            if (detach)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(detach, dest);
            }
            // rebirth is a single nested message under field 7, tag 3A.
            Rebirth rebirth = value.rebirth;
            // When rebirth is null, field 7 is absent and the reader leaves rebirth as it was.
            if (rebirth != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(rebirth, dest);
                // Write(Rebirth) can produce an empty body, so a default Rebirth appears as 3A 00
                // and still reads back as a non-null Rebirth.
                BattleSerializer.Write(rebirth, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // OtherChanges go under field 8. Each entry holds a unit and a list of Property
            // changes.
            System.Collections.Generic.List<OtherChange> otherChanges = value.OtherChanges;
            if (otherChanges != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.OtherChange>.Enumerator enumerator = otherChanges.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.OtherChange otherChange = enumerator.Current;
                        // (8 << 3) | 2 = 66, byte 42.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(otherChange, dest);
                        // Write(OtherChange) produces an empty body when unit is 0, change is null
                        // or empty and no extension data is kept.
                        BattleSerializer.Write(otherChange, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Extension data comes after the OtherChanges entries.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(BuffEffect). Field 3, and numbers above 8, fall to the default case
        /// and are kept as extension data.
        /// </summary>
        private static BuffEffect Read(BuffEffect value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        // If field 2 appears more than once, the later buff wins.
                        value.buff = source.ReadUInt32();
                        continue;
                    case 4:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        // The current change is read first so that Read(Property) fills it in
                        // place.
                        Property change = value.change;
                        global::ProtoBuf.SubItemToken changeToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // change is filled in place, so two field-4 entries combine into one
                        // Property.
                        Property readChange = BattleSerializer.Read(change, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(changeToken, source);
                        if (readChange != null)
                        {
                            value.change = readChange;
                            continue;
                        }
                        continue;
                    case 5:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        // Same 0-or-2 check as the writer. A stream value of 1 throws here.
                        int statusValue = source.ReadInt32();
                        switch (statusValue)
                        {
                            case 0:
                            case 2:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Status), statusValue);
                                break;
                        }
                        // The cast runs only after the 0-or-2 check has passed.
                        value.status = (SanGuo.Battle.Status)statusValue;
                        continue;
                    case 6:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        // If field 6 appears more than once, the later value wins. The writer only
                        // ever sends it as true.
                        value.detach = source.ReadBoolean();
                        continue;
                    case 7:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        // The current rebirth is passed in, so a second field-7 entry adds to the
                        // same Rebirth.
                        Rebirth rebirth = value.rebirth;
                        global::ProtoBuf.SubItemToken rebirthToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // rebirth is filled in place from the existing value, or created when it
                        // is null.
                        Rebirth readRebirth = BattleSerializer.Read(rebirth, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(rebirthToken, source);
                        if (readRebirth != null)
                        {
                            value.rebirth = readRebirth;
                            continue;
                        }
                        continue;
                    case 8:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        System.Collections.Generic.List<OtherChange> otherChanges = value.OtherChanges;
                        if (otherChanges == null)
                            otherChanges = new System.Collections.Generic.List<SanGuo.Battle.OtherChange>();
                        // The number is saved because Read(OtherChange) changes
                        // source.FieldNumber.
                        int otherChangesField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.OtherChange> otherChangeList = otherChanges;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each OtherChange is decoded from null inside its own sub-item.
                            SanGuo.Battle.OtherChange otherChange = BattleSerializer.Read((SanGuo.Battle.OtherChange)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            otherChangeList.Add(otherChange);
                        }
                        while (source.TryReadFieldHeader(otherChangesField));
                        continue;
                    default:
                        if (value == null)
                        {
                            BuffEffect newBuffEffect = new BuffEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newBuffEffect, source);
                            value = newBuffEffect;
                        }
                        // Field 3 and any number above 8 arrive here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            BuffEffect buffEffect = new BuffEffect();
            global::ProtoBuf.ProtoReader.NoteObject(buffEffect, source);
            return buffEffect;
        }

        /// <summary>
        /// All three fields are always written, even when 0, so a Check is never empty. Example:
        /// unit 1, hp 0, anger 0 encodes as 08 01 10 00 18 00. hp and anger are unsigned here,
        /// unlike the signed hp and anger on Attack.
        /// </summary>
        private static void Write(Check value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Check fails at GetType.
            if (value.GetType() != typeof(Check))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Check), value.GetType());
            uint unit = value.unit;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // For example, unit 1 writes 08 01.
            global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            uint hp = value.hp;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // (2 << 3) | 0 = 16, byte 10. hp is a uint, so large values take up to five varint
            // bytes.
            global::ProtoBuf.ProtoWriter.WriteUInt32(hp, dest);
            uint anger = value.anger;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // (3 << 3) | 0 = 24, byte 18, is always written, even for an anger of 0.
            global::ProtoBuf.ProtoWriter.WriteUInt32(anger, dest);
            // Extension data comes after the three fixed fields.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Reads unit, hp and anger as unsigned varints. Any other field number is kept as
        /// extension data.
        /// </summary>
        private static Check Read(Check value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Check newCheck = new Check();
                            global::ProtoBuf.ProtoReader.NoteObject(newCheck, source);
                            value = newCheck;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            Check newCheck = new Check();
                            global::ProtoBuf.ProtoReader.NoteObject(newCheck, source);
                            value = newCheck;
                        }
                        // hp is read as an unsigned varint with no ZigZag step, matching
                        // WriteUInt32.
                        value.hp = source.ReadUInt32();
                        continue;
                    case 3:
                        if (value == null)
                        {
                            Check newCheck = new Check();
                            global::ProtoBuf.ProtoReader.NoteObject(newCheck, source);
                            value = newCheck;
                        }
                        // anger is likewise unsigned here, unlike the signed anger on Attack.
                        value.anger = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            Check newCheck = new Check();
                            global::ProtoBuf.ProtoReader.NoteObject(newCheck, source);
                            value = newCheck;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Check check = new Check();
            global::ProtoBuf.ProtoReader.NoteObject(check, source);
            return check;
        }

        /// <summary>
        /// unit (field 1) is always written. props (2) is a repeated Property. status (3) and type
        /// (5) are written only when non-zero, and crit (6) and parry (10) only when true. buffs
        /// (7) is a repeated BuffChange, rebirth (8) a single message, stateBuffs (9) a repeated
        /// uint, and damageother (11) a repeated nested Damage. Field 4 is never produced.
        /// </summary>
        private static void Write(Damage value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Damage fails at GetType.
            if (value.GetType() != typeof(Damage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Damage), value.GetType());
            uint unit = value.unit;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // unit is always written, so every Damage body is at least two bytes.
            global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            System.Collections.Generic.List<Property> props = value.props;
            // Each Property in props becomes its own field-2 sub-item.
            if (props != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Property>.Enumerator enumerator = props.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Property property = enumerator.Current;
                        // Each Property is framed as tag 12 under field 2.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(property, dest);
                        // Write(Property) writes at least four bytes, so each props entry is at
                        // least 12 04 followed by the body.
                        BattleSerializer.Write(property, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            Status status = value.status;
            // Same status rule as BuffEffect: omitted at 0, must be 2 otherwise.
            if (status != 0)
            {
                // (3 << 3) | 0 = 24, byte 18, so status 2 writes 18 02.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                switch ((int)status)
                {
                    case 0:
                    case 2:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)status, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, status);
                        break;
                }
            }
            // Damage.eType accepts 0, 2 and 1000. 0 is omitted, and 1000 takes a two-byte varint,
            // E8 07.
            Damage.eType type = value.type;
            if (type != 0)
            {
                // (5 << 3) | 0 = 40, byte 28. type 2 writes 28 02, and type 1000 writes 28 E8 07.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                switch ((int)type)
                {
                    case 0:
                    case 2:
                    case 1000:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)type, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, type);
                        break;
                }
            }
            // crit is written only when true, as tag 30 01.
            bool crit = value.crit;
            if (crit)
            {
                // (6 << 3) | 0 = 48, byte 30.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(crit, dest);
            }
            System.Collections.Generic.List<BuffChange> buffs = value.buffs;
            if (buffs != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.BuffChange>.Enumerator enumerator = buffs.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.BuffChange buffChange = enumerator.Current;
                        // (7 << 3) | 2 = 58, byte 3A.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buffChange, dest);
                        // Write(BuffChange) can produce an empty body, giving 3A 00 for a default
                        // BuffChange.
                        BattleSerializer.Write(buffChange, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            Rebirth rebirth = value.rebirth;
            if (rebirth != null)
            {
                // (8 << 3) | 2 = 66, byte 42.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(rebirth, dest);
                BattleSerializer.Write(rebirth, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // stateBuffs go under field 9, tag 48 per id.
            System.Collections.Generic.List<uint> stateBuffs = value.stateBuffs;
            if (stateBuffs != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = stateBuffs.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint stateBuff = enumerator.Current;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(stateBuff, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // parry is written only when true, as tag 50 01.
            bool parry = value.parry;
            if (parry)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(parry, dest);
            }
            // damageother recurses: each entry is a full Damage with its own damageother list, so
            // the depth is bounded only by the data.
            System.Collections.Generic.List<Damage> damageother = value.damageother;
            if (damageother != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Damage>.Enumerator enumerator = damageother.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Damage damage = enumerator.Current;
                        // (11 << 3) | 2 = 90, byte 5A.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(damage, dest);
                        // Write(Damage) calls itself here. The damageother graph must not contain
                        // a cycle, or the recursion never reaches a Damage without children.
                        BattleSerializer.Write(damage, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Extension data comes after the damageother entries.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(Damage). Field 4, and numbers above 11, go to extension data.
        /// </summary>
        private static Damage Read(Damage value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        System.Collections.Generic.List<Property> props = value.props;
                        if (props == null)
                            props = new System.Collections.Generic.List<SanGuo.Battle.Property>();
                        // The number is saved because Read(Property) changes source.FieldNumber
                        // while reading each entry.
                        int propsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Property> propertyList = props;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each Property is decoded from null inside its own sub-item.
                            SanGuo.Battle.Property property = BattleSerializer.Read((SanGuo.Battle.Property)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            propertyList.Add(property);
                        }
                        while (source.TryReadFieldHeader(propsField));
                        continue;
                    case 3:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        // Status check 0 or 2, as for BuffEffect.
                        int statusValue = source.ReadInt32();
                        switch (statusValue)
                        {
                            case 0:
                            case 2:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Status), statusValue);
                                break;
                        }
                        // The cast runs only after the 0-or-2 check has passed.
                        value.status = (SanGuo.Battle.Status)statusValue;
                        continue;
                    case 5:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        // Damage.eType check: 0, 2 or 1000. Values such as 1 or 999 throw.
                        int typeValue = source.ReadInt32();
                        switch (typeValue)
                        {
                            case 0:
                            case 2:
                            case 1000:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Damage.eType), typeValue);
                                break;
                        }
                        // The cast runs only after the check, so value.type is always 0, 2 or
                        // 1000.
                        value.type = (SanGuo.Battle.Damage.eType)typeValue;
                        continue;
                    case 6:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        // A later field 6 overwrites an earlier crit value.
                        value.crit = source.ReadBoolean();
                        continue;
                    case 7:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        System.Collections.Generic.List<BuffChange> buffs = value.buffs;
                        if (buffs == null)
                            buffs = new System.Collections.Generic.List<SanGuo.Battle.BuffChange>();
                        // The number is saved because Read(BuffChange) reads its own headers.
                        int buffsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.BuffChange> buffChangeList = buffs;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null gives each BuffChange entry its own object.
                            SanGuo.Battle.BuffChange buffChange = BattleSerializer.Read((SanGuo.Battle.BuffChange)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            buffChangeList.Add(buffChange);
                        }
                        while (source.TryReadFieldHeader(buffsField));
                        continue;
                    case 8:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        // The current rebirth is read first so that Read(Rebirth) can fill it in
                        // place.
                        Rebirth rebirth = value.rebirth;
                        global::ProtoBuf.SubItemToken rebirthToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // rebirth is filled in place, as in BuffEffect.
                        Rebirth readRebirth = BattleSerializer.Read(rebirth, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(rebirthToken, source);
                        // Stores the object Read(Rebirth) returned, which is new when rebirth was
                        // null.
                        if (readRebirth != null)
                        {
                            value.rebirth = readRebirth;
                            continue;
                        }
                        continue;
                    case 9:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        System.Collections.Generic.List<uint> uintList = value.stateBuffs;
                        if (uintList == null)
                            uintList = new System.Collections.Generic.List<uint>();
                        // stateBuffs accept packed or unpacked input.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed stateBuffs block has tag 4A, which is (9 << 3) | 2 = 74.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                uintList.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        // The number is saved so unpacked reading stops at the first header that
                        // is not field 9.
                        int stateBuffsField = source.FieldNumber;
                        do
                        {
                            uintList.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(stateBuffsField));
                        continue;
                    case 10:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        // If field 10 appears more than once, the later parry value wins.
                        value.parry = source.ReadBoolean();
                        continue;
                    case 11:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        System.Collections.Generic.List<Damage> damageother = value.damageother;
                        if (damageother == null)
                            damageother = new System.Collections.Generic.List<SanGuo.Battle.Damage>();
                        // The number is saved because the recursive Read(Damage) below overwrites
                        // source.FieldNumber.
                        int damageotherField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Damage> damageList = damageother;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each nested Damage starts from null, so it is a new object distinct
                            // from its parent even though both have the same type.
                            SanGuo.Battle.Damage otherDamage = BattleSerializer.Read((SanGuo.Battle.Damage)null, source);
                            // Restores the parent Damage's read limit, so the fields after this
                            // entry are read into the parent rather than the child.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            damageList.Add(otherDamage);
                        }
                        while (source.TryReadFieldHeader(damageotherField));
                        continue;
                    default:
                        if (value == null)
                        {
                            Damage newDamage = new Damage();
                            global::ProtoBuf.ProtoReader.NoteObject(newDamage, source);
                            value = newDamage;
                        }
                        // Field 4 and any number above 11 arrive here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Damage damage = new Damage();
            global::ProtoBuf.ProtoReader.NoteObject(damage, source);
            return damage;
        }

        /// <summary>
        /// Root form of Damage.eType as field 1. 1000 is written as the two varint bytes E8 07.
        /// </summary>
        private static void Write(Damage.eType value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is always written, so 0 becomes 08 00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 0:
                case 2:
                case 1000:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    // The accepted values encode as 08 00, 08 02 or 08 E8 07.
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// Validates against 0, 2 and 1000; the parameter is not used.
        /// </summary>
        private static Damage.eType Read(Damage.eType value, global::ProtoBuf.ProtoReader source)
        {
            // Only the varint is read; any other value, including 1, fails the check.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 0:
                case 2:
                case 1000:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.Damage.eType), enumValue);
                    break;
            }
            return (SanGuo.Battle.Damage.eType)enumValue;
        }

        /// <summary>
        /// Carries only result (field 1), which is omitted when 0. A FightEnd with result 0 and no
        /// extension data encodes to zero bytes.
        /// </summary>
        private static void Write(FightEnd value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null FightEnd fails at GetType.
            if (value.GetType() != typeof(FightEnd))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FightEnd), value.GetType());
            Result result = value.result;
            if (result != 0)
            {
                // For example, a result of 1 writes 08 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // Valid results are 0 to 2. A non-zero value outside that range throws after the
                // header has been written.
                switch ((int)result)
                {
                    case 0:
                    case 1:
                    case 2:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)result, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, result);
                        break;
                }
            }
            // A FightEnd with result 0 and no extension data emits nothing.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// An empty input reaches the fallback at the end and yields a new FightEnd. That is how a
        /// zero-byte FightEnd comes back after a round trip.
        /// </summary>
        private static FightEnd Read(FightEnd value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // The loop runs until the FightEnd's input ends.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            FightEnd newFightEnd = new FightEnd();
                            global::ProtoBuf.ProtoReader.NoteObject(newFightEnd, source);
                            value = newFightEnd;
                        }
                        // Result check 0 to 2 before the cast.
                        int resultValue = source.ReadInt32();
                        switch (resultValue)
                        {
                            case 0:
                            case 1:
                            case 2:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Result), resultValue);
                                break;
                        }
                        // A 0 read from the stream is accepted and stored, although the writer
                        // omits it.
                        value.result = (SanGuo.Battle.Result)resultValue;
                        continue;
                    default:
                        if (value == null)
                        {
                            FightEnd newFightEnd = new FightEnd();
                            global::ProtoBuf.ProtoReader.NoteObject(newFightEnd, source);
                            value = newFightEnd;
                        }
                        // Any number other than 1 is kept as extension data.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            FightEnd fightEnd = new FightEnd();
            global::ProtoBuf.ProtoReader.NoteObject(fightEnd, source);
            return fightEnd;
        }

        /// <summary>
        /// Form is a list of unit ids under field 1, one tag 08 per id. Example: [1, 2] encodes as
        /// 08 01 08 02. A null or empty list yields an empty message.
        /// </summary>
        private static void Write(Form value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Form fails at GetType.
            if (value.GetType() != typeof(Form))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Form), value.GetType());
            System.Collections.Generic.List<uint> units = value.units;
            if (units != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = units.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint unit = enumerator.Current;
                        // Each id gets its own 08 tag, so a Form of n ids costs n tag bytes plus
                        // the varints.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Extension data comes after the ids.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Reads field 1 ids in either encoding. Any other field number is kept as extension data.
        /// </summary>
        private static Form Read(Form value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Form newForm = new Form();
                            global::ProtoBuf.ProtoReader.NoteObject(newForm, source);
                            value = newForm;
                        }
                        System.Collections.Generic.List<uint> uintList = value.units;
                        if (uintList == null)
                            uintList = new System.Collections.Generic.List<uint>();
                        // Packed ids arrive as tag 0A, a length, then varints.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // Packed ids [1, 2] arrive as 0A 02 01 02 and are read until both
                            // bytes are used.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                uintList.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        // The number is saved so the unpacked loop stops at the first header that
                        // is not field 1.
                        int unitsField = source.FieldNumber;
                        do
                        {
                            // Unpacked input 08 01 08 02 runs two passes.
                            uintList.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(unitsField));
                        continue;
                    default:
                        if (value == null)
                        {
                            Form newForm = new Form();
                            global::ProtoBuf.ProtoReader.NoteObject(newForm, source);
                            value = newForm;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Form form = new Form();
            global::ProtoBuf.ProtoReader.NoteObject(form, source);
            return form;
        }

        /// <summary>
        /// Fields in order: scene_id (1), units (2), skills (3), skill_elements (4),
        /// firstReportSelfForm (5), enemyForms (6), attack_speed (7), defend_speed (8), MaxRound
        /// (9). The speed and MaxRound fields use different numbers here than in Report (8, 9, 10)
        /// and Action (9, 10), so code for them cannot be copied between writers without
        /// renumbering.
        /// </summary>
        private static void Write(GroundInfo value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null GroundInfo fails at GetType.
            if (value.GetType() != typeof(GroundInfo))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(GroundInfo), value.GetType());
            uint sceneId = value.scene_id;
            if (sceneId != 0)
            {
                // For example, a scene_id of 12 writes 08 0C.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(sceneId, dest);
            }
            System.Collections.Generic.List<Unit> units = value.units;
            // Each Unit is framed as its own field-2 sub-item.
            if (units != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Unit>.Enumerator enumerator = units.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Unit unit = enumerator.Current;
                        // Each unit is framed as tag 12 under field 2.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(unit, dest);
                        // Write(Unit) always writes uid, type and tid, and throws for a type
                        // outside 1 to 4. One bad Unit therefore aborts the whole GroundInfo.
                        BattleSerializer.Write(unit, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // skills use field 3 and skill_elements field 4, both unpacked repeated uints.
            System.Collections.Generic.List<uint> skills = value.skills;
            if (skills != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = skills.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint skill = enumerator.Current;
                        // (3 << 3) | 0 = 24, byte 18.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(skill, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            System.Collections.Generic.List<uint> skillElements = value.skill_elements;
            if (skillElements != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = skillElements.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint skillElement = enumerator.Current;
                        // (4 << 3) | 0 = 32, byte 20.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(skillElement, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // A single nested Form, written only when non-null. An empty Form still produces tag
            // 2A and length 00.
            Form reportSelfForm = value.firstReportSelfForm;
            if (reportSelfForm != null)
            {
                // (5 << 3) | 2 = 42, byte 2A.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(reportSelfForm, dest);
                BattleSerializer.Write(reportSelfForm, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // enemyForms go under field 6, one sub-item per Form.
            System.Collections.Generic.List<Form> enemyForms = value.enemyForms;
            if (enemyForms != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Form>.Enumerator enumerator = enemyForms.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Form form = enumerator.Current;
                        // (6 << 3) | 2 = 50, byte 32.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(form, dest);
                        BattleSerializer.Write(form, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            uint attackSpeed = value.attack_speed;
            if (attackSpeed != 0)
            {
                // (7 << 3) | 0 = 56, byte 38.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(attackSpeed, dest);
            }
            uint defendSpeed = value.defend_speed;
            if (defendSpeed != 0)
            {
                // (8 << 3) | 0 = 64, byte 40.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(defendSpeed, dest);
            }
            // A MaxRound of 0 is omitted, so on read it stays unassigned rather than being set to
            // 0.
            uint maxRound = value.MaxRound;
            if (maxRound != 0)
            {
                // (9 << 3) | 0 = 72, byte 48.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(maxRound, dest);
            }
            // Extension data comes after MaxRound.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(GroundInfo). Numbers above 9 become extension data.
        /// </summary>
        private static GroundInfo Read(GroundInfo value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        // If field 1 appears more than once, the later scene_id wins.
                        value.scene_id = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        System.Collections.Generic.List<SanGuo.Battle.Unit> units = value.units;
                        if (units == null)
                            units = new System.Collections.Generic.List<SanGuo.Battle.Unit>();
                        // The number is saved because Read(Unit) reads up to 28 field numbers of
                        // its own.
                        int unitsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Unit> unitList = units;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each Unit is decoded from null within its own sub-item.
                            SanGuo.Battle.Unit battleUnit = BattleSerializer.Read((SanGuo.Battle.Unit)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            unitList.Add(battleUnit);
                        }
                        while (source.TryReadFieldHeader(unitsField));
                        continue;
                    case 3:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        System.Collections.Generic.List<uint> skills = value.skills;
                        if (skills == null)
                            skills = new System.Collections.Generic.List<uint>();
                        // skills accept packed or unpacked input.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed skills block has tag 1A, which is (3 << 3) | 2.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                skills.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        // The number is saved for the unpacked loop.
                        int skillsField = source.FieldNumber;
                        do
                        {
                            skills.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(skillsField));
                        continue;
                    case 4:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        System.Collections.Generic.List<uint> skill_elements = value.skill_elements;
                        if (skill_elements == null)
                            skill_elements = new System.Collections.Generic.List<uint>();
                        // skill_elements likewise.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed skill_elements block has tag 22, which is (4 << 3) | 2.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                skill_elements.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int skill_elementsField = source.FieldNumber;
                        do
                        {
                            skill_elements.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(skill_elementsField));
                        continue;
                    case 5:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        // The current Form is read first so that Read(Form) can add to its ids.
                        Form firstReportSelfForm = value.firstReportSelfForm;
                        global::ProtoBuf.SubItemToken firstReportSelfFormToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // firstReportSelfForm is filled in place, so two field-5 entries combine
                        // their id lists.
                        Form readFirstReportSelfForm = BattleSerializer.Read(firstReportSelfForm, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(firstReportSelfFormToken, source);
                        // Stores the Form Read(Form) returned, which is new when none was set.
                        if (readFirstReportSelfForm != null)
                        {
                            value.firstReportSelfForm = readFirstReportSelfForm;
                            continue;
                        }
                        continue;
                    case 6:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        System.Collections.Generic.List<Form> enemyForms = value.enemyForms;
                        if (enemyForms == null)
                            enemyForms = new System.Collections.Generic.List<SanGuo.Battle.Form>();
                        // The number is saved because Read(Form) changes source.FieldNumber.
                        int enemyFormsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Form> formList = enemyForms;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each enemy Form is decoded from null.
                            SanGuo.Battle.Form form = BattleSerializer.Read((SanGuo.Battle.Form)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            formList.Add(form);
                        }
                        while (source.TryReadFieldHeader(enemyFormsField));
                        continue;
                    case 7:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        // If field 7 appears more than once, the later attack_speed wins.
                        value.attack_speed = source.ReadUInt32();
                        continue;
                    case 8:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        // If field 8 appears more than once, the later defend_speed wins.
                        value.defend_speed = source.ReadUInt32();
                        continue;
                    case 9:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        // MaxRound keeps its previous value when field 9 is absent.
                        value.MaxRound = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            GroundInfo newGroundInfo = new GroundInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(newGroundInfo, source);
                            value = newGroundInfo;
                        }
                        // Any number above 9 arrives here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            GroundInfo groundInfo = new GroundInfo();
            global::ProtoBuf.ProtoReader.NoteObject(groundInfo, source);
            return groundInfo;
        }

        /// <summary>
        /// unit (field 1) and guarder (field 3) are always written; elem (field 2) only when
        /// non-zero. Example: unit 4, elem 0, guarder 6 encodes as 08 04 18 06.
        /// </summary>
        private static void Write(Guard value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Guard fails at GetType.
            if (value.GetType() != typeof(Guard))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Guard), value.GetType());
            uint unit = value.unit;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // unit is always written, even when 0; unit 4 gives 08 04.
            global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            uint elem = value.elem;
            if (elem != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // (2 << 3) | 0 = 16, byte 10.
                global::ProtoBuf.ProtoWriter.WriteUInt32(elem, dest);
            }
            uint guarder = value.guarder;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // guarder is always written under tag 18, which is (3 << 3) | 0.
            global::ProtoBuf.ProtoWriter.WriteUInt32(guarder, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Reads the three unsigned fields. Any other field number goes to extension data.
        /// </summary>
        private static Guard Read(Guard value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Guard newGuard = new Guard();
                            global::ProtoBuf.ProtoReader.NoteObject(newGuard, source);
                            value = newGuard;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            Guard newGuard = new Guard();
                            global::ProtoBuf.ProtoReader.NoteObject(newGuard, source);
                            value = newGuard;
                        }
                        // When field 2 is absent, as for any elem of 0 written by Write(Guard),
                        // elem keeps its previous value.
                        value.elem = source.ReadUInt32();
                        continue;
                    case 3:
                        if (value == null)
                        {
                            Guard newGuard = new Guard();
                            global::ProtoBuf.ProtoReader.NoteObject(newGuard, source);
                            value = newGuard;
                        }
                        // If field 3 appears more than once, the later guarder wins.
                        value.guarder = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            Guard newGuard = new Guard();
                            global::ProtoBuf.ProtoReader.NoteObject(newGuard, source);
                            value = newGuard;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Guard guard = new Guard();
            global::ProtoBuf.ProtoReader.NoteObject(guard, source);
            return guard;
        }

        /// <summary>
        /// Both fields are omitted when 0, so a Health with zero hp and zero anger writes an empty
        /// body. Inside Unit it still appears as tag 72 followed by length 00.
        /// </summary>
        private static void Write(Health value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Health fails at GetType.
            if (value.GetType() != typeof(Health))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Health), value.GetType());
            uint hp = value.hp;
            if (hp != 0)
            {
                // hp 100 writes 08 64.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(hp, dest);
            }
            uint anger = value.anger;
            if (anger != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // anger uses tag 10, which is (2 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteUInt32(anger, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// An empty sub-item yields a new Health through the fallback, so Unit.health is restored
        /// as a non-null object.
        /// </summary>
        private static Health Read(Health value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Health newHealth = new Health();
                            global::ProtoBuf.ProtoReader.NoteObject(newHealth, source);
                            value = newHealth;
                        }
                        // If field 1 appears more than once, the later hp wins.
                        value.hp = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            Health newHealth = new Health();
                            global::ProtoBuf.ProtoReader.NoteObject(newHealth, source);
                            value = newHealth;
                        }
                        // If field 2 appears more than once, the later anger wins.
                        value.anger = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            Health newHealth = new Health();
                            global::ProtoBuf.ProtoReader.NoteObject(newHealth, source);
                            value = newHealth;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Health health = new Health();
            global::ProtoBuf.ProtoReader.NoteObject(health, source);
            return health;
        }

        /// <summary>
        /// No field 1 is produced. The fields are forms (2), nround (3), actions (4), result (5,
        /// omitted when 0) and isBoss (6, omitted when 0).
        /// </summary>
        private static void Write(Match value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Match fails at GetType.
            if (value.GetType() != typeof(Match))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Match), value.GetType());
            System.Collections.Generic.List<Form> forms = value.forms;
            if (forms != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Form>.Enumerator enumerator = forms.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Form form = enumerator.Current;
                        // Each Form is framed as tag 12.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(form, dest);
                        // Write(Form) can produce an empty body, so an empty Form appears as 12
                        // 00.
                        BattleSerializer.Write(form, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            uint nround = value.nround;
            if (nround != 0)
            {
                // (3 << 3) | 0 = 24, byte 18; nround 5 writes 18 05.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(nround, dest);
            }
            System.Collections.Generic.List<Action> actions = value.actions;
            if (actions != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Action>.Enumerator enumerator = actions.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Action action = enumerator.Current;
                        // Each Action is framed as tag 22 under field 4, and contains the full
                        // nested attack tree.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(action, dest);
                        // Write(Action) always writes type, so each action body is at least two
                        // bytes.
                        BattleSerializer.Write(action, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            Result result = value.result;
            if (result != 0)
            {
                // (5 << 3) | 0 = 40, byte 28.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                // Result check 0 to 2, reached only for non-zero values.
                switch ((int)result)
                {
                    case 0:
                    case 1:
                    case 2:
                        global::ProtoBuf.ProtoWriter.WriteInt32((int)result, dest);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, result);
                        break;
                }
            }
            uint isBoss = value.isBoss;
            if (isBoss != 0)
            {
                // (6 << 3) | 0 = 48, byte 30. isBoss is a uint, so any non-zero value, not only 1,
                // is written.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(isBoss, dest);
            }
            // Extension data comes after isBoss.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// An incoming field 1 is not decoded; it goes to extension data like any other unknown
        /// number.
        /// </summary>
        private static Match Read(Match value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    // Field 2 is forms, one Form per sub-item.
                    case 2:
                        if (value == null)
                        {
                            Match newMatch = new Match();
                            global::ProtoBuf.ProtoReader.NoteObject(newMatch, source);
                            value = newMatch;
                        }
                        System.Collections.Generic.List<Form> forms = value.forms;
                        if (forms == null)
                            forms = new System.Collections.Generic.List<SanGuo.Battle.Form>();
                        // The number is saved because Read(Form) changes source.FieldNumber.
                        int formsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Form> formList = forms;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            SanGuo.Battle.Form form = BattleSerializer.Read((SanGuo.Battle.Form)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            formList.Add(form);
                        }
                        while (source.TryReadFieldHeader(formsField));
                        continue;
                    case 3:
                        if (value == null)
                        {
                            Match newMatch = new Match();
                            global::ProtoBuf.ProtoReader.NoteObject(newMatch, source);
                            value = newMatch;
                        }
                        // If field 3 appears more than once, the later nround wins.
                        value.nround = source.ReadUInt32();
                        continue;
                    case 4:
                        if (value == null)
                        {
                            Match newMatch = new Match();
                            global::ProtoBuf.ProtoReader.NoteObject(newMatch, source);
                            value = newMatch;
                        }
                        System.Collections.Generic.List<SanGuo.Battle.Action> actions = value.actions;
                        if (actions == null)
                            actions = new System.Collections.Generic.List<SanGuo.Battle.Action>();
                        // The number is saved because Read(Action) and its nested readers change
                        // source.FieldNumber.
                        int actionsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Action> actionList = actions;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each Action is decoded from null within its sub-item.
                            SanGuo.Battle.Action action = BattleSerializer.Read((SanGuo.Battle.Action)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            actionList.Add(action);
                        }
                        while (source.TryReadFieldHeader(actionsField));
                        continue;
                    case 5:
                        if (value == null)
                        {
                            Match newMatch = new Match();
                            global::ProtoBuf.ProtoReader.NoteObject(newMatch, source);
                            value = newMatch;
                        }
                        // Result check before the cast, as in FightEnd.
                        int resultValue = source.ReadInt32();
                        switch (resultValue)
                        {
                            case 0:
                            case 1:
                            case 2:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Result), resultValue);
                                break;
                        }
                        // The cast runs only after the 0-to-2 check has passed.
                        value.result = (SanGuo.Battle.Result)resultValue;
                        continue;
                    case 6:
                        if (value == null)
                        {
                            Match newMatch = new Match();
                            global::ProtoBuf.ProtoReader.NoteObject(newMatch, source);
                            value = newMatch;
                        }
                        // isBoss accepts any uint, with no range check.
                        value.isBoss = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            Match newMatch = new Match();
                            global::ProtoBuf.ProtoReader.NoteObject(newMatch, source);
                            value = newMatch;
                        }
                        // Field 1 and any number above 6 arrive here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Match match = new Match();
            global::ProtoBuf.ProtoReader.NoteObject(match, source);
            return match;
        }

        /// <summary>
        /// unit is omitted when 0. change is a repeated Property under field 2, so an OtherChange
        /// can carry several property changes for one unit.
        /// </summary>
        private static void Write(OtherChange value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null OtherChange fails at GetType.
            if (value.GetType() != typeof(OtherChange))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OtherChange), value.GetType());
            uint unit = value.unit;
            // unit 0 is omitted, so the reader leaves unit unassigned.
            if (unit != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            }
            System.Collections.Generic.List<Property> change = value.change;
            if (change != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Property>.Enumerator enumerator = change.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Property property = enumerator.Current;
                        // (2 << 3) | 2 = 18, byte 12.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(property, dest);
                        // Write(Property) writes at least four bytes for each entry.
                        BattleSerializer.Write(property, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Reads unit and the Property list. Any other field number is kept as extension data.
        /// </summary>
        private static OtherChange Read(OtherChange value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            OtherChange newOtherChange = new OtherChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newOtherChange, source);
                            value = newOtherChange;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            OtherChange newOtherChange = new OtherChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newOtherChange, source);
                            value = newOtherChange;
                        }
                        System.Collections.Generic.List<Property> change = value.change;
                        if (change == null)
                            change = new System.Collections.Generic.List<SanGuo.Battle.Property>();
                        // The number is saved because Read(Property) changes source.FieldNumber.
                        int changeField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Property> propertyList = change;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each Property is decoded from null.
                            SanGuo.Battle.Property property = BattleSerializer.Read((SanGuo.Battle.Property)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            propertyList.Add(property);
                        }
                        while (source.TryReadFieldHeader(changeField));
                        continue;
                    default:
                        if (value == null)
                        {
                            OtherChange newOtherChange = new OtherChange();
                            global::ProtoBuf.ProtoReader.NoteObject(newOtherChange, source);
                            value = newOtherChange;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            OtherChange otherChange = new OtherChange();
            global::ProtoBuf.ProtoReader.NoteObject(otherChange, source);
            return otherChange;
        }

        /// <summary>
        /// Every field is optional: unit (1), elem (2), change (3), type (4), isAttacker (5) and
        /// buffChange (6). type here is a plain uint rather than an enum, so it has no range check.
        /// </summary>
        private static void Write(PassiveEffect value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null PassiveEffect fails at GetType.
            if (value.GetType() != typeof(PassiveEffect))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PassiveEffect), value.GetType());
            uint unit = value.unit;
            if (unit != 0)
            {
                // unit uses tag 08.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            }
            uint elem = value.elem;
            if (elem != 0)
            {
                // elem uses tag 10, which is (2 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(elem, dest);
            }
            Property change = value.change;
            if (change != null)
            {
                // change uses tag 1A, which is (3 << 3) | 2.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(change, dest);
                BattleSerializer.Write(change, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            uint type = value.type;
            if (type != 0)
            {
                // type uses tag 20, which is (4 << 3) | 0. Any non-zero value is written
                // unchecked.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(type, dest);
            }
            uint isAttacker = value.isAttacker;
            if (isAttacker != 0)
            {
                // isAttacker uses tag 28, which is (5 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(isAttacker, dest);
            }
            // buffChange is a single nested BuffChange under field 6, tag 32.
            BuffChange buffChange = value.buffChange;
            if (buffChange != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(buffChange, dest);
                // Write(BuffChange) can produce an empty body, giving 32 00.
                BattleSerializer.Write(buffChange, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Extension data comes after buffChange.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(PassiveEffect). Numbers above 6 go to extension data.
        /// </summary>
        private static PassiveEffect Read(PassiveEffect value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            PassiveEffect newPassiveEffect = new PassiveEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newPassiveEffect, source);
                            value = newPassiveEffect;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            PassiveEffect newPassiveEffect = new PassiveEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newPassiveEffect, source);
                            value = newPassiveEffect;
                        }
                        value.elem = source.ReadUInt32();
                        continue;
                    case 3:
                        if (value == null)
                        {
                            PassiveEffect newPassiveEffect = new PassiveEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newPassiveEffect, source);
                            value = newPassiveEffect;
                        }
                        // The current change is read first so that Read(Property) can fill it in
                        // place.
                        Property change = value.change;
                        global::ProtoBuf.SubItemToken changeToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // change is filled in place.
                        Property readChange = BattleSerializer.Read(change, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(changeToken, source);
                        if (readChange != null)
                        {
                            value.change = readChange;
                            continue;
                        }
                        continue;
                    case 4:
                        if (value == null)
                        {
                            PassiveEffect newPassiveEffect = new PassiveEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newPassiveEffect, source);
                            value = newPassiveEffect;
                        }
                        // type accepts any uint from the stream.
                        value.type = source.ReadUInt32();
                        continue;
                    case 5:
                        if (value == null)
                        {
                            PassiveEffect newPassiveEffect = new PassiveEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newPassiveEffect, source);
                            value = newPassiveEffect;
                        }
                        // isAttacker accepts any uint, not only 0 and 1.
                        value.isAttacker = source.ReadUInt32();
                        continue;
                    case 6:
                        if (value == null)
                        {
                            PassiveEffect newPassiveEffect = new PassiveEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newPassiveEffect, source);
                            value = newPassiveEffect;
                        }
                        // The current buffChange is read first so that Read(BuffChange) can add to
                        // it.
                        BuffChange buffChange = value.buffChange;
                        global::ProtoBuf.SubItemToken buffChangeToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // buffChange is filled in place, so its effects list and its attach or
                        // detach children are decoded by Read(BuffChange).
                        BuffChange readBuffChange = BattleSerializer.Read(buffChange, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(buffChangeToken, source);
                        if (readBuffChange != null)
                        {
                            value.buffChange = readBuffChange;
                            continue;
                        }
                        continue;
                    default:
                        if (value == null)
                        {
                            PassiveEffect newPassiveEffect = new PassiveEffect();
                            global::ProtoBuf.ProtoReader.NoteObject(newPassiveEffect, source);
                            value = newPassiveEffect;
                        }
                        // Any number above 6 arrives here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            PassiveEffect passiveEffect = new PassiveEffect();
            global::ProtoBuf.ProtoReader.NoteObject(passiveEffect, source);
            return passiveEffect;
        }

        /// <summary>
        /// prop (field 1) and value (field 4) are always written; hurt (field 3) only when true.
        /// Field 2 is never produced. value is ZigZag-encoded: -100 maps to 199, which takes two
        /// bytes, C7 01.
        /// </summary>
        private static void Write(Property value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Property fails at GetType.
            if (value.GetType() != typeof(Property))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Property), value.GetType());
            uint prop = value.prop;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // prop is always written, so prop 0 still gives 08 00.
            global::ProtoBuf.ProtoWriter.WriteUInt32(prop, dest);
            bool hurt = value.hurt;
            if (hurt)
            {
                // (3 << 3) | 0 = 24, so a hurt of true writes 18 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(hurt, dest);
            }
            int val = value.value;
            // The tag for field 4 is byte 20, and the ZigZag transform applies only to the int
            // that follows.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.SignedVariant, dest);
            // A value of 0 writes 20 00, 1 writes 20 02, and -1 writes 20 01.
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(Property). Field 2, and numbers above 4, go to extension data.
        /// </summary>
        private static Property Read(Property value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Property newProperty = new Property();
                            global::ProtoBuf.ProtoReader.NoteObject(newProperty, source);
                            value = newProperty;
                        }
                        // If field 1 appears more than once, the later prop wins.
                        value.prop = source.ReadUInt32();
                        continue;
                    case 3:
                        if (value == null)
                        {
                            Property newProperty = new Property();
                            global::ProtoBuf.ProtoReader.NoteObject(newProperty, source);
                            value = newProperty;
                        }
                        // When field 3 is absent, hurt keeps its previous value.
                        value.hurt = source.ReadBoolean();
                        continue;
                    case 4:
                        if (value == null)
                        {
                            Property newProperty = new Property();
                            global::ProtoBuf.ProtoReader.NoteObject(newProperty, source);
                            value = newProperty;
                        }
                        // Without this hint, a written -100 would read back as 199.
                        source.Hint(global::ProtoBuf.WireType.SignedVariant);
                        // With the hint, a stored 199 decodes back to -100.
                        value.value = source.ReadInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            Property newProperty = new Property();
                            global::ProtoBuf.ProtoReader.NoteObject(newProperty, source);
                            value = newProperty;
                        }
                        // Field 2 and any number above 4 arrive here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Property property = new Property();
            global::ProtoBuf.ProtoReader.NoteObject(property, source);
            return property;
        }

        /// <summary>
        /// Accepted values are 0, 6–12, 20–27, 50–59, 82–86 and 500–507. Every value between these
        /// groups throws. Values of 500 and above take two varint bytes.
        /// </summary>
        private static void Write(Property.eType value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is written before the check, so a rejected value leaves 08 in dest.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 0:
                case 6: case 7: case 8: case 9: case 10: case 11: case 12:
                case 20: case 21: case 22: case 23: case 24: case 25: case 26: case 27:
                case 50: case 51: case 52: case 53: case 54: case 55: case 56: case 57: case 58: case 59:
                case 82: case 83: case 84: case 85: case 86:
                case 500: case 501: case 502: case 503: case 504: case 505: case 506: case 507:
                    // Values up to 127 take one byte; 500 encodes as F4 03 and 507 as FB 03.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// The same grouped set is checked on read. Example: 85 passes, 87 throws.
        /// </summary>
        private static Property.eType Read(Property.eType value, global::ProtoBuf.ProtoReader source)
        {
            // Only the varint is read; it is then checked against the same groups the writer uses.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 0:
                case 6: case 7: case 8: case 9: case 10: case 11: case 12:
                case 20: case 21: case 22: case 23: case 24: case 25: case 26: case 27:
                case 50: case 51: case 52: case 53: case 54: case 55: case 56: case 57: case 58: case 59:
                case 82: case 83: case 84: case 85: case 86:
                case 500: case 501: case 502: case 503: case 504: case 505: case 506: case 507:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.Property.eType), enumValue);
                    break;
            }
            // The cast runs only after the check has passed.
            return (SanGuo.Battle.Property.eType)enumValue;
        }

        /// <summary>
        /// Both fields are optional and omitted at 0, so a Rebirth with elem 0 and hp 0 writes an
        /// empty body.
        /// </summary>
        private static void Write(Rebirth value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Rebirth fails at GetType.
            if (value.GetType() != typeof(Rebirth))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Rebirth), value.GetType());
            uint elem = value.elem;
            if (elem != 0)
            {
                // elem uses tag 08.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(elem, dest);
            }
            uint hp = value.hp;
            if (hp != 0)
            {
                // hp uses tag 10, which is (2 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(hp, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Reads elem and hp. Any other field number is kept as extension data.
        /// </summary>
        private static Rebirth Read(Rebirth value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Rebirth newRebirth = new Rebirth();
                            global::ProtoBuf.ProtoReader.NoteObject(newRebirth, source);
                            value = newRebirth;
                        }
                        // If field 1 appears more than once, the later elem wins.
                        value.elem = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            Rebirth newRebirth = new Rebirth();
                            global::ProtoBuf.ProtoReader.NoteObject(newRebirth, source);
                            value = newRebirth;
                        }
                        // If field 2 appears more than once, the later hp wins.
                        value.hp = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            Rebirth newRebirth = new Rebirth();
                            global::ProtoBuf.ProtoReader.NoteObject(newRebirth, source);
                            value = newRebirth;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Rebirth rebirth = new Rebirth();
            global::ProtoBuf.ProtoReader.NoteObject(rebirth, source);
            return rebirth;
        }

        /// <summary>
        /// The top-level record. Fields are matchs (1), scene_id (2), scene_name (3), id (4,
        /// 64-bit), units (5), star (6), stats (7), attack_speed (8), defend_speed (9) and MaxRound
        /// (10). Nested Match, Unit and Stats trees are written depth-first, each inside its own
        /// length-prefixed sub-item.
        /// </summary>
        private static void Write(Report value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Report fails at GetType.
            if (value.GetType() != typeof(Report))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Report), value.GetType());
            System.Collections.Generic.List<Match> matchs = value.matchs;
            if (matchs != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Match>.Enumerator enumerator = matchs.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Match match = enumerator.Current;
                        // Each Match is tag 0A followed by its length. A large match makes its
                        // length prefix several bytes long, which the sub-item framing accounts
                        // for.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(match, dest);
                        // Write(Match) can produce an empty body, so a default Match appears as 0A
                        // 00.
                        BattleSerializer.Write(match, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            uint scene_id = value.scene_id;
            if (scene_id != 0)
            {
                // (2 << 3) | 0 = 16, byte 10.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(scene_id, dest);
            }
            string scene_name = value.scene_name;
            // scene_name is skipped when null or empty. Both cases decode the same way, because
            // the reader never assigns it.
            if (scene_name != null && scene_name != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                // The string is written as UTF-8 bytes with a varint length. Example: "ab" becomes
                // 1A 02 61 62.
                global::ProtoBuf.ProtoWriter.WriteString(scene_name, dest);
            }
            ulong id = value.id;
            // An id of 0 is omitted, so the reader leaves id unassigned.
            if (id != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                // id is a ulong varint. Values of 2^63 and above take the full ten bytes.
                global::ProtoBuf.ProtoWriter.WriteUInt64(id, dest);
            }
            System.Collections.Generic.List<Unit> units = value.units;
            if (units != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Unit>.Enumerator enumerator = units.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Unit unit = enumerator.Current;
                        // (5 << 3) | 2 = 42, byte 2A.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(unit, dest);
                        // Write(Unit) throws for a type outside 1 to 4, which stops the whole
                        // Report.
                        BattleSerializer.Write(unit, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            uint star = value.star;
            if (star != 0)
            {
                // (6 << 3) | 0 = 48, byte 30.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(star, dest);
            }
            // stats is a single nested message under field 7, tag 3A.
            Stats stats = value.stats;
            if (stats != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(stats, dest);
                // Write(Stats) can produce an empty body, giving 3A 00.
                BattleSerializer.Write(stats, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            uint attackSpeed = value.attack_speed;
            if (attackSpeed != 0)
            {
                // (8 << 3) | 0 = 64, byte 40.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(attackSpeed, dest);
            }
            uint defendSpeed = value.defend_speed;
            if (defendSpeed != 0)
            {
                // (9 << 3) | 0 = 72, byte 48.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(defendSpeed, dest);
            }
            uint maxRound = value.MaxRound;
            if (maxRound != 0)
            {
                // (10 << 3) | 0 = 80, byte 50.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(maxRound, dest);
            }
            // Extension data comes after MaxRound.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(Report). Field numbers above 10 go to extension data.
        /// </summary>
        private static Report Read(Report value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    // Field 1 is matchs, one Match per sub-item.
                    case 1:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        System.Collections.Generic.List<Match> matchs = value.matchs;
                        if (matchs == null)
                            matchs = new System.Collections.Generic.List<SanGuo.Battle.Match>();
                        // The number is saved because Read(Match) and everything beneath it change
                        // source.FieldNumber.
                        int matchsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Match> matchList = matchs;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each Match is decoded from null and carries its own forms and
                            // actions.
                            SanGuo.Battle.Match match = BattleSerializer.Read((SanGuo.Battle.Match)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            matchList.Add(match);
                        }
                        while (source.TryReadFieldHeader(matchsField));
                        continue;
                    case 2:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // If field 2 appears more than once, the later scene_id wins.
                        value.scene_id = source.ReadUInt32();
                        continue;
                    case 3:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // A null string is not stored, so scene_name keeps its prior value.
                        string str = source.ReadString();
                        if (str != null)
                        {
                            value.scene_name = str;
                            continue;
                        }
                        continue;
                    // Field 4 is a 64-bit id.
                    case 4:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // ReadUInt64 pairs with WriteUInt64, so the full 64-bit range is
                        // preserved.
                        value.id = source.ReadUInt64();
                        continue;
                    case 5:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        System.Collections.Generic.List<SanGuo.Battle.Unit> units = value.units;
                        if (units == null)
                            units = new System.Collections.Generic.List<SanGuo.Battle.Unit>();
                        // The number is saved because Read(Unit) changes source.FieldNumber.
                        int unitsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Unit> unitList = units;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Report units are decoded exactly like GroundInfo units, by
                            // Read(Unit).
                            SanGuo.Battle.Unit battleUnit = BattleSerializer.Read((SanGuo.Battle.Unit)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            unitList.Add(battleUnit);
                        }
                        while (source.TryReadFieldHeader(unitsField));
                        continue;
                    case 6:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // If field 6 appears more than once, the later star wins.
                        value.star = source.ReadUInt32();
                        continue;
                    case 7:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // The current stats object is read first so that Read(Stats) fills it in
                        // place.
                        Stats stats = value.stats;
                        global::ProtoBuf.SubItemToken statsToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // stats is filled in place, so two field-7 entries combine their UnitStat
                        // lists.
                        Stats readStats = BattleSerializer.Read(stats, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(statsToken, source);
                        // Stores the object Read(Stats) returned, which is new when stats was
                        // null.
                        if (readStats != null)
                        {
                            value.stats = readStats;
                            continue;
                        }
                        continue;
                    case 8:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // If field 8 appears more than once, the later attack_speed wins.
                        value.attack_speed = source.ReadUInt32();
                        continue;
                    case 9:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // If field 9 appears more than once, the later defend_speed wins.
                        value.defend_speed = source.ReadUInt32();
                        continue;
                    case 10:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // If field 10 appears more than once, the later MaxRound wins.
                        value.MaxRound = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            Report newReport = new Report();
                            global::ProtoBuf.ProtoReader.NoteObject(newReport, source);
                            value = newReport;
                        }
                        // Any number above 10 arrives here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Report report = new Report();
            global::ProtoBuf.ProtoReader.NoteObject(report, source);
            return report;
        }

        /// <summary>
        /// Root form of Result, always written as field 1, including the value 0.
        /// </summary>
        private static void Write(Result value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is always written, so Result 0 becomes 08 00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 0:
                case 1:
                case 2:
                    // Accepted values encode as 08 00, 08 01 or 08 02.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// Validates 0 to 2; the parameter is not used.
        /// </summary>
        private static Result Read(Result value, global::ProtoBuf.ProtoReader source)
        {
            // Only the varint is read; 3 and above, and negatives, throw.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 0:
                case 1:
                case 2:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.Result), enumValue);
                    break;
            }
            return (SanGuo.Battle.Result)enumValue;
        }

        /// <summary>
        /// Only the UnitStat list under field 1 is written, one sub-item per unit.
        /// </summary>
        private static void Write(Stats value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Stats fails at GetType.
            if (value.GetType() != typeof(Stats))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Stats), value.GetType());
            System.Collections.Generic.List<UnitStat> stats = value.stats;
            if (stats != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.UnitStat>.Enumerator enumerator = stats.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.UnitStat unitStat = enumerator.Current;
                        // (1 << 3) | 2 = 10, byte 0A.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(unitStat, dest);
                        // Write(UnitStat) can produce an empty body, giving 0A 00.
                        BattleSerializer.Write(unitStat, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Extension data comes after the UnitStat entries.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Reads the field 1 list. Any other field number goes to extension data.
        /// </summary>
        private static Stats Read(Stats value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Stats newStats = new Stats();
                            global::ProtoBuf.ProtoReader.NoteObject(newStats, source);
                            value = newStats;
                        }
                        System.Collections.Generic.List<SanGuo.Battle.UnitStat> unitStats = value.stats;
                        if (unitStats == null)
                            unitStats = new System.Collections.Generic.List<SanGuo.Battle.UnitStat>();
                        // The number is saved because Read(UnitStat) changes source.FieldNumber.
                        int statsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.UnitStat> unitStatList = unitStats;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each UnitStat is decoded from null.
                            SanGuo.Battle.UnitStat unitStat = BattleSerializer.Read((SanGuo.Battle.UnitStat)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            unitStatList.Add(unitStat);
                        }
                        while (source.TryReadFieldHeader(statsField));
                        continue;
                    default:
                        if (value == null)
                        {
                            Stats newStats = new Stats();
                            global::ProtoBuf.ProtoReader.NoteObject(newStats, source);
                            value = newStats;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Stats stats = new Stats();
            global::ProtoBuf.ProtoReader.NoteObject(stats, source);
            return stats;
        }

        /// <summary>
        /// Root form of Status, accepting only 0 and 2.
        /// </summary>
        private static void Write(Status value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is written before the check, so Status 1 leaves 08 in dest.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 0:
                case 2:
                    // Accepted values encode as 08 00 or 08 02.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// Validates 0 and 2; a stream value of 1 throws.
        /// </summary>
        private static Status Read(Status value, global::ProtoBuf.ProtoReader source)
        {
            // Only the varint is read; 1 and anything above 2 throw.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 0:
                case 2:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.Status), enumValue);
                    break;
            }
            return (SanGuo.Battle.Status)enumValue;
        }

        /// <summary>
        /// The largest record. uid (1), type (2) and tid (3) are always written; every other field
        /// up to cimelia_skills (28) is optional or repeated. Tags for fields 16 and above need two
        /// bytes. Example: field 28 as a varint uses tag E0 01.
        /// </summary>
        private static void Write(Unit value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null Unit fails at GetType.
            if (value.GetType() != typeof(Unit))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Unit), value.GetType());
            uint uid = value.uid;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // uid is always written, so uid 0 still gives 08 00.
            global::ProtoBuf.ProtoWriter.WriteUInt32(uid, dest);
            // Unit.eType accepts 1 to 4, so a Unit with type 0 throws here.
            Unit.eType type = value.type;
            // (2 << 3) | 0 = 16, byte 10.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)type)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    // Accepted values encode as 10 01 to 10 04.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)type, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, type);
                    break;
            }
            uint tid = value.tid;
            // tid is always written under tag 18.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tid, dest);
            // name is skipped when null or empty, as scene_name is in Report.
            string name = value.name;
            if (name != null && name != "")
            {
                // (4 << 3) | 2 = 34, byte 22.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(name, dest);
            }
            // props are repeated Property sub-items under field 5.
            System.Collections.Generic.List<Property> props = value.props;
            if (props != null)
            {
                System.Collections.Generic.List<SanGuo.Battle.Property>.Enumerator enumerator = props.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SanGuo.Battle.Property property = enumerator.Current;
                        // (5 << 3) | 2 = 42, byte 2A.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(property, dest);
                        BattleSerializer.Write(property, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // anger_skills go under field 6, unpacked, tag 30 per id.
            System.Collections.Generic.List<uint> angerSkills = value.anger_skills;
            if (angerSkills != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = angerSkills.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint angerSkill = enumerator.Current;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(angerSkill, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            uint campTitle = value.campTitle;
            if (campTitle != 0)
            {
                // campTitle uses tag 38, which is (7 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(campTitle, dest);
            }
            uint mountId = value.mountId;
            if (mountId != 0)
            {
                // mountId uses tag 40, which is (8 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(mountId, dest);
            }
            uint maxHp = value.max_hp;
            if (maxHp != 0)
            {
                // max_hp uses tag 48, which is (9 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(maxHp, dest);
            }
            uint maxAnger = value.max_anger;
            if (maxAnger != 0)
            {
                // max_anger uses tag 50, which is (10 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(maxAnger, dest);
            }
            uint normalSkill = value.normal_skill;
            if (normalSkill != 0)
            {
                // normal_skill uses tag 58, which is (11 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(normalSkill, dest);
            }
            uint counterSkill = value.counter_skill;
            if (counterSkill != 0)
            {
                // counter_skill uses tag 60, which is (12 << 3) | 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(counterSkill, dest);
            }
            System.Collections.Generic.List<uint> passiveElements = value.passive_elements;
            if (passiveElements != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = passiveElements.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint passiveElement = enumerator.Current;
                        // passive_elements use tag 68, which is (13 << 3) | 0.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(passiveElement, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // health is a single nested message under field 14, written when non-null even if both
            // of its fields are 0.
            Health health = value.health;
            if (health != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(health, dest);
                BattleSerializer.Write(health, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // manual is written only when true, as tag 78 01.
            bool manual = value.manual;
            if (manual)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(manual, dest);
            }
            // level uses field 16, whose tag is 80 01, two bytes.
            uint level = value.level;
            if (level != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(level, dest);
            }
            // open_skills (17), dead_skills (18), figthsoul_skills (19) and labels (20) are all
            // unpacked repeated uints with two-byte tags.
            System.Collections.Generic.List<uint> openSkills = value.open_skills;
            if (openSkills != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = openSkills.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint openSkill = enumerator.Current;
                        // (17 << 3) | 0 = 136, encoded as the tag 88 01.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(openSkill, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            System.Collections.Generic.List<uint> deadSkills = value.dead_skills;
            if (deadSkills != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = deadSkills.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint deadSkill = enumerator.Current;
                        // (18 << 3) | 0 = 144, encoded as the tag 90 01.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(deadSkill, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            System.Collections.Generic.List<uint> figthsoulSkills = value.figthsoul_skills;
            if (figthsoulSkills != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = figthsoulSkills.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint figthsoulSkill = enumerator.Current;
                        // (19 << 3) | 0 = 152, encoded as the tag 98 01.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(figthsoulSkill, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            System.Collections.Generic.List<uint> labels = value.labels;
            if (labels != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = labels.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint label = enumerator.Current;
                        // (20 << 3) | 0 = 160, encoded as the tag A0 01.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(label, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            uint fashionid = value.fashionid;
            if (fashionid != 0)
            {
                // (21 << 3) | 0 = 168, encoded as the tag A8 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(fashionid, dest);
            }
            // artifactskill goes under field 22, and the small_* fields under 23 to 25.
            System.Collections.Generic.List<uint> artifactskills = value.artifactskill;
            if (artifactskills != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = artifactskills.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint artifactskill = enumerator.Current;
                        // (22 << 3) | 0 = 176, encoded as the tag B0 01.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(artifactskill, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            uint smallAnger = value.small_anger;
            if (smallAnger != 0)
            {
                // (23 << 3) | 0 = 184, encoded as the tag B8 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(smallAnger, dest);
            }
            uint smallStartRate = value.small_startrate;
            if (smallStartRate != 0)
            {
                // (24 << 3) | 0 = 192, encoded as the tag C0 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(smallStartRate, dest);
            }
            uint smallAddRate = value.small_addrate;
            if (smallAddRate != 0)
            {
                // (25 << 3) | 0 = 200, encoded as the tag C8 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(smallAddRate, dest);
            }
            // armsid (26) and armslv (27) are omitted when 0.
            uint armsid = value.armsid;
            if (armsid != 0)
            {
                // (26 << 3) | 0 = 208, encoded as the tag D0 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(armsid, dest);
            }
            uint armslv = value.armslv;
            if (armslv != 0)
            {
                // (27 << 3) | 0 = 216, encoded as the tag D8 01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(armslv, dest);
            }
            // cimelia_skills go under field 28, one two-byte tag E0 01 per id.
            System.Collections.Generic.List<uint> cimeliaSkills = value.cimelia_skills;
            if (cimeliaSkills != null)
            {
                System.Collections.Generic.List<uint>.Enumerator enumerator = cimeliaSkills.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        uint cimeliaSkill = enumerator.Current;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(cimeliaSkill, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            // Extension data comes after the cimelia_skills entries.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// The mirror of Write(Unit). Numbers above 28 become extension data. The repeated uint
        /// fields accept packed or unpacked input independently of one another.
        /// </summary>
        private static Unit Read(Unit value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // If field 1 appears more than once, the later uid wins.
                        value.uid = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // Unit.eType check 1 to 4, so a stream value of 0 throws.
                        int typeValue = source.ReadInt32();
                        switch (typeValue)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                break;
                            default:
                                source.ThrowEnumException(typeof(SanGuo.Battle.Unit.eType), typeValue);
                                break;
                        }
                        // The cast runs only after the 1-to-4 check has passed.
                        value.type = (SanGuo.Battle.Unit.eType)typeValue;
                        continue;
                    case 3:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // If field 3 appears more than once, the later tid wins.
                        value.tid = source.ReadUInt32();
                        continue;
                    case 4:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // A null string is not stored, so name keeps its prior value.
                        string str = source.ReadString();
                        if (str != null)
                        {
                            value.name = str;
                            continue;
                        }
                        continue;
                    case 5:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<Property> props = value.props;
                        if (props == null)
                            props = new System.Collections.Generic.List<SanGuo.Battle.Property>();
                        // The number is saved because Read(Property) changes source.FieldNumber.
                        int propsField = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<SanGuo.Battle.Property> propertyList = props;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each Property is decoded from null within its sub-item.
                            SanGuo.Battle.Property battleProperty = BattleSerializer.Read((SanGuo.Battle.Property)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            propertyList.Add(battleProperty);
                        }
                        while (source.TryReadFieldHeader(propsField));
                        continue;
                    case 6:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> anger_skills = value.anger_skills;
                        if (anger_skills == null)
                            anger_skills = new System.Collections.Generic.List<uint>();
                        // anger_skills accept packed or unpacked input.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed anger_skills block has tag 32, which is (6 << 3) | 2.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                anger_skills.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int anger_skillsField = source.FieldNumber;
                        do
                        {
                            anger_skills.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(anger_skillsField));
                        continue;
                    case 7:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // When field 7 is absent, campTitle keeps its previous value.
                        value.campTitle = source.ReadUInt32();
                        continue;
                    case 8:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.mountId = source.ReadUInt32();
                        continue;
                    case 9:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.max_hp = source.ReadUInt32();
                        continue;
                    case 10:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.max_anger = source.ReadUInt32();
                        continue;
                    case 11:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.normal_skill = source.ReadUInt32();
                        continue;
                    case 12:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.counter_skill = source.ReadUInt32();
                        continue;
                    case 13:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> passive_elements = value.passive_elements;
                        if (passive_elements == null)
                            passive_elements = new System.Collections.Generic.List<uint>();
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed passive_elements block has tag 6A, which is (13 << 3) | 2.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                passive_elements.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int passive_elementsField = source.FieldNumber;
                        do
                        {
                            passive_elements.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(passive_elementsField));
                        continue;
                    case 14:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // The current health is read first so that Read(Health) fills it in place.
                        Health health = value.health;
                        global::ProtoBuf.SubItemToken healthToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // health is filled in place, so an empty field-14 sub-item leaves an
                        // existing Health unchanged, or creates one if health was null.
                        Health readHealth = BattleSerializer.Read(health, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(healthToken, source);
                        if (readHealth != null)
                        {
                            value.health = readHealth;
                            continue;
                        }
                        continue;
                    case 15:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // If field 15 appears more than once, the later manual value wins.
                        value.manual = source.ReadBoolean();
                        continue;
                    case 16:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // level carries the two-byte tag 80 01.
                        value.level = source.ReadUInt32();
                        continue;
                    case 17:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> open_skills = value.open_skills;
                        if (open_skills == null)
                            open_skills = new System.Collections.Generic.List<uint>();
                        // open_skills accept both encodings; the other repeated uint cases below
                        // follow the same pattern with their own field numbers.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed open_skills block has tag 8A 01, which is (17 << 3) | 2 =
                            // 138.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                open_skills.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int open_skillsField = source.FieldNumber;
                        do
                        {
                            open_skills.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(open_skillsField));
                        continue;
                    case 18:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> dead_skills = value.dead_skills;
                        if (dead_skills == null)
                            dead_skills = new System.Collections.Generic.List<uint>();
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed dead_skills block has tag 92 01, which is 146.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                dead_skills.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int dead_skillsField = source.FieldNumber;
                        do
                        {
                            dead_skills.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(dead_skillsField));
                        continue;
                    case 19:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> figthsoul_skills = value.figthsoul_skills;
                        if (figthsoul_skills == null)
                            figthsoul_skills = new System.Collections.Generic.List<uint>();
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed figthsoul_skills block has tag 9A 01, which is 154.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                figthsoul_skills.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int figthsoul_skillsField = source.FieldNumber;
                        do
                        {
                            figthsoul_skills.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(figthsoul_skillsField));
                        continue;
                    case 20:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> labels = value.labels;
                        if (labels == null)
                            labels = new System.Collections.Generic.List<uint>();
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed labels block has tag A2 01, which is 162.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                labels.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int labelsField = source.FieldNumber;
                        do
                        {
                            labels.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(labelsField));
                        continue;
                    case 21:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.fashionid = source.ReadUInt32();
                        continue;
                    case 22:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> artifactskill = value.artifactskill;
                        if (artifactskill == null)
                            artifactskill = new System.Collections.Generic.List<uint>();
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed artifactskill block has tag B2 01, which is 178.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                artifactskill.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int artifactskillField = source.FieldNumber;
                        do
                        {
                            artifactskill.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(artifactskillField));
                        continue;
                    case 23:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.small_anger = source.ReadUInt32();
                        continue;
                    case 24:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.small_startrate = source.ReadUInt32();
                        continue;
                    case 25:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.small_addrate = source.ReadUInt32();
                        continue;
                    case 26:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.armsid = source.ReadUInt32();
                        continue;
                    case 27:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        value.armslv = source.ReadUInt32();
                        continue;
                    case 28:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        System.Collections.Generic.List<uint> cimelia_skills = value.cimelia_skills;
                        if (cimelia_skills == null)
                            cimelia_skills = new System.Collections.Generic.List<uint>();
                        // cimelia_skills accept both encodings too.
                        if (source.WireType == global::ProtoBuf.WireType.String)
                        {
                            // A packed cimelia_skills block has tag E2 01, which is 226.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                cimelia_skills.Add(source.ReadUInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            continue;
                        }
                        int cimelia_skillsField = source.FieldNumber;
                        do
                        {
                            cimelia_skills.Add(source.ReadUInt32());
                        }
                        while (source.TryReadFieldHeader(cimelia_skillsField));
                        continue;
                    default:
                        if (value == null)
                        {
                            Unit newUnit = new Unit();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnit, source);
                            value = newUnit;
                        }
                        // Any number above 28 arrives here.
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            Unit unit = new Unit();
            global::ProtoBuf.ProtoReader.NoteObject(unit, source);
            return unit;
        }

        /// <summary>
        /// Root form of Unit.eType as field 1, with the same 1 to 4 check.
        /// </summary>
        private static void Write(Unit.eType value, global::ProtoBuf.ProtoWriter dest)
        {
            // The header is written before the check, so 0 leaves 08 in dest.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch ((int)value)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    // Accepted values encode as 08 01 to 08 04.
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }

        /// <summary>
        /// Validates 1 to 4; the parameter is not used.
        /// </summary>
        private static Unit.eType Read(Unit.eType value, global::ProtoBuf.ProtoReader source)
        {
            // Only the varint is read; 0 and 5 both throw.
            int enumValue = source.ReadInt32();
            switch (enumValue)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    break;
                default:
                    source.ThrowEnumException(typeof(SanGuo.Battle.Unit.eType), enumValue);
                    break;
            }
            return (SanGuo.Battle.Unit.eType)enumValue;
        }

        /// <summary>
        /// All three fields are optional and omitted at 0. Example: unit 2, hurt_hp 0, heal_hp 50
        /// encodes as 08 02 18 32.
        /// </summary>
        private static void Write(UnitStat value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null UnitStat fails at GetType.
            if (value.GetType() != typeof(UnitStat))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitStat), value.GetType());
            uint unit = value.unit;
            if (unit != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // unit uses tag 08.
                global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            }
            uint hurtHp = value.hurt_hp;
            if (hurtHp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // hurt_hp uses tag 10.
                global::ProtoBuf.ProtoWriter.WriteUInt32(hurtHp, dest);
            }
            uint healHp = value.heal_hp;
            if (healHp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                // heal_hp uses tag 18.
                global::ProtoBuf.ProtoWriter.WriteUInt32(healHp, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// Reads the three unsigned fields. Any other field number goes to extension data.
        /// </summary>
        private static UnitStat Read(UnitStat value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            UnitStat newUnitStat = new UnitStat();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnitStat, source);
                            value = newUnitStat;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    case 2:
                        if (value == null)
                        {
                            UnitStat newUnitStat = new UnitStat();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnitStat, source);
                            value = newUnitStat;
                        }
                        // When field 2 is absent, hurt_hp keeps its previous value.
                        value.hurt_hp = source.ReadUInt32();
                        continue;
                    case 3:
                        if (value == null)
                        {
                            UnitStat newUnitStat = new UnitStat();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnitStat, source);
                            value = newUnitStat;
                        }
                        // When field 3 is absent, heal_hp keeps its previous value.
                        value.heal_hp = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            UnitStat newUnitStat = new UnitStat();
                            global::ProtoBuf.ProtoReader.NoteObject(newUnitStat, source);
                            value = newUnitStat;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            UnitStat unitStat = new UnitStat();
            global::ProtoBuf.ProtoReader.NoteObject(unitStat, source);
            return unitStat;
        }

        /// <summary>
        /// Only unit (field 1), omitted when 0, so a WaitSkill with unit 0 writes zero bytes.
        /// </summary>
        private static void Write(WaitSkill value, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type check; a null WaitSkill fails at GetType.
            if (value.GetType() != typeof(WaitSkill))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WaitSkill), value.GetType());
            uint unit = value.unit;
            if (unit != 0)
            {
                // For example, unit 5 writes 08 05.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(unit, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)value, dest);
        }

        /// <summary>
        /// An empty input still yields a new WaitSkill through the fallback.
        /// </summary>
        private static WaitSkill Read(WaitSkill value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (value == null)
                        {
                            WaitSkill newWaitSkill = new WaitSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(newWaitSkill, source);
                            value = newWaitSkill;
                        }
                        // If field 1 appears more than once, the later unit wins.
                        value.unit = source.ReadUInt32();
                        continue;
                    default:
                        if (value == null)
                        {
                            WaitSkill newWaitSkill = new WaitSkill();
                            global::ProtoBuf.ProtoReader.NoteObject(newWaitSkill, source);
                            value = newWaitSkill;
                        }
                        source.AppendExtensionData((global::ProtoBuf.IExtensible)value);
                        continue;
                }
            }
            if (value != null)
                return value;
            WaitSkill waitSkill = new WaitSkill();
            global::ProtoBuf.ProtoReader.NoteObject(waitSkill, source);
            return waitSkill;
        }

        /// <summary>
        /// Fills knownTypes before any use. The capacity of 31 matches the 31 entries, and the keys
        /// are dense from 0 to 30, equal to the case labels in Serialize and Deserialize. Adding a
        /// type needs a new key here, a case in both switches, and its own Write and Read
        /// overloads. Dictionary.Add throws on a duplicate Type, so listing a type twice fails at
        /// type initialisation with TypeInitializationException.
        /// </summary>
        static BattleSerializer()
        {
            // A capacity of 31 holds all 31 Add calls without the dictionary having to grow.
            knownTypes = new System.Collections.Generic.Dictionary<System.Type, int>(31);
            // Inside namespace SanGuo.Battle the bare names resolve to this namespace's types
            // first, so Action is SanGuo.Battle.Action, the same type the file also spells out in
            // full.
            knownTypes.Add(typeof(Action), 0);
            // Enum types get keys too, so a bare enum passed to Serialize or Deserialize reaches
            // the field-1 writers and the Read…Type wrappers.
            knownTypes.Add(typeof(Action.eType), 1);
            knownTypes.Add(typeof(Attack), 2);
            knownTypes.Add(typeof(Attack.eType), 3);
            knownTypes.Add(typeof(BuffAttach), 4);
            knownTypes.Add(typeof(BuffChange), 5);
            knownTypes.Add(typeof(BuffChange.eType), 6);
            knownTypes.Add(typeof(BuffDetach), 7);
            knownTypes.Add(typeof(BuffEffect), 8);
            knownTypes.Add(typeof(Check), 9);
            // Damage is key 10, matching case 10 in both switches.
            knownTypes.Add(typeof(Damage), 10);
            knownTypes.Add(typeof(Damage.eType), 11);
            knownTypes.Add(typeof(FightEnd), 12);
            knownTypes.Add(typeof(Form), 13);
            knownTypes.Add(typeof(GroundInfo), 14);
            knownTypes.Add(typeof(Guard), 15);
            knownTypes.Add(typeof(Health), 16);
            knownTypes.Add(typeof(Match), 17);
            knownTypes.Add(typeof(OtherChange), 18);
            knownTypes.Add(typeof(PassiveEffect), 19);
            knownTypes.Add(typeof(Property), 20);
            knownTypes.Add(typeof(Property.eType), 21);
            knownTypes.Add(typeof(Rebirth), 22);
            // Report is key 23, the usual root of a battle tree.
            knownTypes.Add(typeof(Report), 23);
            knownTypes.Add(typeof(Result), 24);
            knownTypes.Add(typeof(Stats), 25);
            knownTypes.Add(typeof(Status), 26);
            knownTypes.Add(typeof(Unit), 27);
            knownTypes.Add(typeof(Unit.eType), 28);
            knownTypes.Add(typeof(UnitStat), 29);
            // WaitSkill is key 30, which must stay equal to the highest case label in Serialize
            // and Deserialize.
            knownTypes.Add(typeof(WaitSkill), 30);
        }
    }
}
