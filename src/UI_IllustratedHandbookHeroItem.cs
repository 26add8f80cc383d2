/*
 * One hero cell of the hero handbook (UI_AllHeroWnd); a click opens the hero screen at uid.
 */
using UnityEngine;

public class UI_IllustratedHandbookHeroItem : MonoBehaviour
{
    public int uid;
}
