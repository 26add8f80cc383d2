/*
 * Values of the Job column of Hero: the arms a hero leads.
 */
namespace SanGuo.DB
{
  using ProtoBuf;
  
  [ProtoContract(Name=@"HeroType")]
  public enum HeroType
  {
            
    [ProtoEnum(Name=@"Cavalry", Value=1)]
    Cavalry = 1,
            
    [ProtoEnum(Name=@"Shooter", Value=2)]
    Shooter = 2,
            
    [ProtoEnum(Name=@"Infantry", Value=3)]
    Infantry = 3,
            
    [ProtoEnum(Name=@"Archer", Value=4)]
    Archer = 4,
            
    [ProtoEnum(Name=@"JavelEers", Value=5)]
    JavelEers = 5,
            
    [ProtoEnum(Name=@"Spearman", Value=6)]
    Spearman = 6,
  }
  
}
