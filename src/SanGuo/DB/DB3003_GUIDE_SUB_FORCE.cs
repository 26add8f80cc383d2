/*
 * Values of the Force column of GuideSubStep; COMPEL marks a step the player must do.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  
  [ProtoContract(Name=@"DB3003_GUIDE_SUB_FORCE")]
  public enum DB3003_GUIDE_SUB_FORCE
  {
            
    [ProtoEnum(Name=@"COMPEL", Value=1)]
    COMPEL = 1,
  }
  
}
