/*
 * Describes one soul level row as a protobuf-net message. The integer fields give the soul type
 * and level, a stone amount, a recycle stone amount and a required level. Three IDCount lists hold
 * coin costs, coin recycle amounts and growth values. Integers arrive through setters and list
 * entries are appended through getters, so a single decode builds the whole row. Field numbers 1
 * to 11 fix each value's identity in the binary data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroSoulSec")]
  public partial class HeroSoulSec : global::ProtoBuf.IExtensible
  {
    private int _ID;
    private int _SoulType;
    private int _SoulLv;
    private string _SoulIcon;
    private string _SoulName;
    private int _Stone;
    /// <summary>
    /// In repeated field 7, each IDCount is written as its own nested message under the same field
    /// number, in list order. An empty list writes nothing at all, so a reader cannot tell an empty
    /// list from an absent one.
    /// </summary>
    private readonly System.Collections.Generic.List<IDCount> _CostCoin = new System.Collections.Generic.List<IDCount>();
    private int _StoneRecycle;
    /// <summary>
    /// This mirrors CostCoin under a separate field number, so the two lists never mix even when
    /// they hold the same IDs.
    /// </summary>
    private readonly System.Collections.Generic.List<IDCount> _CostCoinRecycle = new System.Collections.Generic.List<IDCount>();
    /// <summary>
    /// NeedSoulLv is a plain integer, and nothing in this class checks it against SoulLv, so any
    /// ordering between the two is left to the data and its readers.
    /// </summary>
    private int _NeedSoulLv;
    private readonly System.Collections.Generic.List<IDCount> _Growth = new System.Collections.Generic.List<IDCount>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SoulType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulType
    {
      get { return _SoulType; }
      set { _SoulType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SoulLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulLv
    {
      get { return _SoulLv; }
      set { _SoulLv = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SoulIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SoulIcon
    {
      get { return _SoulIcon; }
      set { _SoulIcon = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SoulName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SoulName
    {
      get { return _SoulName; }
      set { _SoulName = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Stone
    {
      get { return _Stone; }
      set { _Stone = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"CostCoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> CostCoin
    {
      get { return _CostCoin; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"StoneRecycle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StoneRecycle
    {
      get { return _StoneRecycle; }
      set { _StoneRecycle = value; }
    }
    [global::ProtoBuf.ProtoMember(9, Name=@"CostCoinRecycle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> CostCoinRecycle
    {
      get { return _CostCoinRecycle; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"NeedSoulLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedSoulLv
    {
      get { return _NeedSoulLv; }
      set { _NeedSoulLv = value; }
    }
    [global::ProtoBuf.ProtoMember(11, Name=@"Growth", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> Growth
    {
      get { return _Growth; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
