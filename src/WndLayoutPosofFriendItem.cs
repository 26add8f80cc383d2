/*
 * Layout of the friend-hero list in the embattle windows: MAXLAYOUT is the number of list items
 * laid out (the trial and attack embattle windows use the same 9).
 */
public enum WndLayoutPosofFriendItem
{
    MAXLAYOUT = 9,
}
