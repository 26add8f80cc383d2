/*
 * Describes one system switch row: a numeric ID, a string Key, a display Name and an integer
 * Default, serialized with protobuf-net under field numbers 1 to 4. The nested EnumKeys gives
 * seventeen named integer constants. None of the record's fields is typed as EnumKeys; Key is a
 * plain string, so any link between a row and a constant is made outside this class. Unknown wire
 * fields are kept in the extension buffer and written back when the record is saved.
 */
namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SysSwitch")]
  public class SysSwitch : global::ProtoBuf.IExtensible
  {
    public SysSwitch() {}
    
    /// <summary>
    /// The ProtoMember numbers, not the property names, identify fields on the wire. Renumbering
    /// any of them makes data that is already stored decode into the wrong property.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Strings use DataFormat.Default, which means a length-prefixed UTF-8 field. Key and Name are
    /// required members, so they are written even when they hold an empty string.
    /// </summary>
    private string _Key;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// TwosComplement writes this as a plain varint. A negative value such as -1 takes ten bytes on
    /// the wire, while values from 0 to 127 take one byte.
    /// </summary>
    private int _Default;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Default", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Default
    {
      get { return _Default; }
      set { _Default = value; }
    }
    /// <summary>
    /// Every value starts at 1, so no named key matches the zero default of an unset int. The Value
    /// given in each ProtoEnum attribute is what goes on the wire; renaming a member does not
    /// change the encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_MUSIC", Value=1)]
      SYSSWITCH_MUSIC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_SOUNDEFFECT", Value=2)]
      SYSSWITCH_SOUNDEFFECT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_FIGHTEFFECT", Value=3)]
      SYSSWITCH_FIGHTEFFECT = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_SPIRITMAX", Value=4)]
      SYSSWITCH_SPIRITMAX = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_STAMINAMAX", Value=5)]
      SYSSWITCH_STAMINAMAX = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_GETSPIRIT", Value=6)]
      SYSSWITCH_GETSPIRIT = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_GUILDCHAPTEROPEN", Value=7)]
      SYSSWITCH_GUILDCHAPTEROPEN = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_CHARPRIVATELY", Value=8)]
      SYSSWITCH_CHARPRIVATELY = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_ARENACHANGE", Value=9)]
      SYSSWITCH_ARENACHANGE = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_GUILDNOTICE", Value=10)]
      SYSSWITCH_GUILDNOTICE = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_MINEROB", Value=11)]
      SYSSWITCH_MINEROB = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_TALKVIP", Value=12)]
      SYSSWITCH_TALKVIP = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_WORLD", Value=13)]
      SYSSWITCH_WORLD = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_PRIVATE", Value=14)]
      SYSSWITCH_PRIVATE = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_GUILD", Value=15)]
      SYSSWITCH_GUILD = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_CAMP", Value=16)]
      SYSSWITCH_CAMP = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYSSWITCH_GUILDWAR", Value=17)]
      SYSSWITCH_GUILDWAR = 17
    }
  
    /// <summary>
    /// Holds fields that protobuf-net read but could not map to a member, so saving the object
    /// keeps them intact.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
