/*
 * The logic systems ModelAssembly keeps one entity of; the guide looks the puzzle map up under Map.
 */
public enum ELogicSystemType
{
    Map = 1,
}
