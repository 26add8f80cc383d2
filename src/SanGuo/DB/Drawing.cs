/*
 * Maps one row of the draw table to protobuf-net tags 1 to 9. Required ints and the Icon string
 * sit alongside three repeated fields: Forgetype and CostCoin hold IDCount entries, and Cost holds
 * ints. The lists have no setters, so the serializer appends into the instances created here. Tags
 * this class does not declare are kept in the extension object so round trips keep them.
 */
using System;
using System.Collections.Generic;

namespace SanGuo.DB
{
  //抽卡表
  [global::ProtoBuf.ProtoContract(Name=@"Drawing")]
  [global::System.Serializable]
  public class Drawing : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private readonly List<IDCount> _Forgetype = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Forgetype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> Forgetype
    {
      get { return _Forgetype; }
    }
  
    private int _ShowOrder;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ShowOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ShowOrder
    {
      get { return _ShowOrder; }
      set { _ShowOrder = value; }
    }
    /// <summary>
    /// ShowOrNot is an int, not a bool, so any number is stored and read back; nothing here limits
    /// it to 0 or 1.
    /// </summary>
    private int _ShowOrNot;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ShowOrNot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ShowOrNot
    {
      get { return _ShowOrNot; }
      set { _ShowOrNot = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    /// <summary>
    /// Cost and CostCoin are independent lists under tags 6 and 7; nothing here keeps their lengths
    /// or order in step.
    /// </summary>
    private readonly List<int> _Cost = new List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> Cost
    {
      get { return _Cost; }
    }
  
    private readonly List<IDCount> _CostCoin = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(7, Name=@"CostCoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> CostCoin
    {
      get { return _CostCoin; }
    }
  
    /// <summary>
    /// Goods and GoodsType are separate required ints; no check here ties one to the other.
    /// </summary>
    private int _Goods;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Goods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Goods
    {
      get { return _Goods; }
      set { _Goods = value; }
    }
    private int _GoodsType;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"GoodsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GoodsType
    {
      get { return _GoodsType; }
      set { _GoodsType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
