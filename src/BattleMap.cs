/*
 * The puzzle map of the level guides (ModelAssembly entity ELogicSystemType.Map). The guide asks
 * it for its demo pieces: a round of bombs at a spot, the number of bombs each round's guide
 * names (1, 3, 5, 4, 6), and a stand-in treasure box that draws the waypoints to it.
 */
using UnityEngine;

public class BattleMap
{
    /// <summary>Spot of the last demo round of bombs.</summary>
    public Vector2 guideBombPos;
    /// <summary>Bombs placed by the last demo round; 0 before any.</summary>
    public int guideBombCount;
    /// <summary>True once the demo box is placed.</summary>
    public bool guideBoxShown;

    public void OnGuideBomb(int x, int y)
    {
        PlaceGuideBombs(x, y, 1);
    }

    public void OnGuideBombs(int x, int y)
    {
        PlaceGuideBombs(x, y, 3);
    }

    public void OnGuideBombs2(int x, int y)
    {
        PlaceGuideBombs(x, y, 5);
    }

    public void OnGuideBombs3(int x, int y)
    {
        PlaceGuideBombs(x, y, 4);
    }

    public void OnGuideBombs4(int x, int y)
    {
        PlaceGuideBombs(x, y, 6);
    }

    public void OnGuideBox()
    {
        guideBoxShown = true;
    }

    private void PlaceGuideBombs(int x, int y, int count)
    {
        guideBombPos = new Vector2(x, y);
        guideBombCount = count;
    }
}
