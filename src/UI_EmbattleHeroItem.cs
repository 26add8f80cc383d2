/*
 * A hero card in an embattle window's hero list or on a formation slot. The window fills it when it
 * builds the card and reads it back when the card is dragged, clicked or dropped: uid and tid of the
 * hero, the slot or list position, whose hero it is (heroType) and, for a friend's or plot hero,
 * the owner id. bg is the card frame and moveSp the drag marker.
 */
using UnityEngine;

public class UI_EmbattleHeroItem : MonoBehaviour
{
	public UISprite bg;

	public UISprite moveSp;

	//武将名
	public new UILabel name;

	public ulong uid;

	public int tid;

	public int pos;

	public EmbattleProxy.HeroType heroType = EmbattleProxy.HeroType.Mine;

	public uint playerID;
}
