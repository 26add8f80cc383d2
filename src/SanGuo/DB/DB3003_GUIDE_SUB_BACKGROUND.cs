/*
 * Values of the ShowBG column of GuideSubStep; SHOW puts the dark background behind the step.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  
  [ProtoContract(Name=@"DB3003_GUIDE_SUB_BACKGROUND")]
  public enum DB3003_GUIDE_SUB_BACKGROUND
  {
            
    [ProtoEnum(Name=@"SHOW", Value=1)]
    SHOW = 1,
  }
  
}
