/*
 * RoleBase row ids the box windows read by name. Row 179 holds the copper coins one rare
 * artifact box draw gives; the ten-draw window shows ten times it.
 */
namespace AssemblyCSharp
{
    public static class Globals
    {
        public enum GlobalPropertiesID
        {
            TEN_HIGH_ARTIFAX_GET_COPPER_COIN = 179,
        }
    }
}
