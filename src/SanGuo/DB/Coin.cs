/*
 * One row of the Coin table as a protobuf-net contract.
 * DBStore keys the rows by ID, the member with tag 1; tags not declared here are kept
 * in the extension object.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  
  /// <summary>
  /// Describes one coin with four strings (CoinIcon, CoinName, ItemIcon, ItemDes) and two ints
  /// (ItemColor and OneCoinItemID), all marked as required.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Coin")]
  public class Coin : IExtensible
  {
    private int _ID;
    /// <summary>
    /// Tag 1 makes ID the key that GenDicFromList picks, so moving this tag would move the
    /// dictionary key to whichever member takes tag 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _CoinIcon;
    [ProtoMember(2, IsRequired = true, Name=@"CoinIcon", DataFormat = DataFormat.Default)]
    public string CoinIcon
    {
      get { return _CoinIcon; }
      set { _CoinIcon = value; }
    }
    private string _CoinName;
    [ProtoMember(3, IsRequired = true, Name=@"CoinName", DataFormat = DataFormat.Default)]
    public string CoinName
    {
      get { return _CoinName; }
      set { _CoinName = value; }
    }
    private int _ItemColor;
    [ProtoMember(4, IsRequired = true, Name=@"ItemColor", DataFormat = DataFormat.TwosComplement)]
    public int ItemColor
    {
      get { return _ItemColor; }
      set { _ItemColor = value; }
    }
    private string _ItemIcon;
    [ProtoMember(5, IsRequired = true, Name=@"ItemIcon", DataFormat = DataFormat.Default)]
    public string ItemIcon
    {
      get { return _ItemIcon; }
      set { _ItemIcon = value; }
    }
    private int _OneCoinItemID;
    /// <summary>
    /// Held as a plain int, and nothing here checks that it matches a row in any other table.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name=@"OneCoinItemID", DataFormat = DataFormat.TwosComplement)]
    public int OneCoinItemID
    {
      get { return _OneCoinItemID; }
      set { _OneCoinItemID = value; }
    }
    private string _ItemDes;
    [ProtoMember(7, IsRequired = true, Name=@"ItemDes", DataFormat = DataFormat.Default)]
    public string ItemDes
    {
      get { return _ItemDes; }
      set { _ItemDes = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so the extension data can be reached only
    /// through an IExtensible reference, not through a Coin variable.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
