/*
 * The spring on a PUIWrapContent list's scroll panel: it moves the panel to its target as NGUI's
 * SpringPosition does. A window whose list fits without scrolling removes it together with the
 * panel's SpringPanel (UI_AllHeroWnd).
 */
public class PSpringPosition : SpringPosition
{
}
