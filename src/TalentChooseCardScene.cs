/*
 * The talent card choosing scene as ScenesManager switches it; CardId is the card the player
 * entered with.
 */
public class TalentChooseCardScene : SceneBase
{
	public static string NAME = "TalentChooseCardScene";
	public int CardId;
}
