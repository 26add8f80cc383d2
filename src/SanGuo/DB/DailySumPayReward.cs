/*
 * Holds one row of the daily pay reward table as a protobuf-net contract: four required int fields
 * under wire tags 1 to 4 and a repeated IDCount list under tag 5. The serializer matches fields by
 * tag number, so stored data keeps loading only while these tags stay the same.
 */
using System;
using System.Collections.Generic;

namespace SanGuo.DB
{
  //每日充值奖励表
  [global::ProtoBuf.ProtoContract(Name=@"DailySumPayReward")]
  [global::System.Serializable]
  public class DailySumPayReward : global::ProtoBuf.IExtensible
  {
    private int _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _Day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Day
    {
      get { return _Day; }
      set { _Day = value; }
    }
    private int _Index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Index
    {
      get { return _Index; }
      set { _Index = value; }
    }
    private int _PaySum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"PaySum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PaySum
    {
      get { return _PaySum; }
      set { _PaySum = value; }
    }
    /// <summary>
    /// Getter-only list that starts empty: deserialization adds entries to this instance, so
    /// reading into an existing object appends to what it already holds.
    /// </summary>
    private readonly List<IDCount> _ItemReward = new List<IDCount>();
    [global::ProtoBuf.ProtoMember(5, Name=@"ItemReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<IDCount> ItemReward
    {
      get { return _ItemReward; }
    }
  
    /// <summary>
    /// Keeps fields whose tags this contract does not declare, so they survive a read-and-write
    /// round trip; the object is created only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
