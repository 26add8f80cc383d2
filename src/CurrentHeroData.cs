/*
 * The hero summary UI_CurrentHeroInfo shows, as HeroSceneWndComponent fills it for the selected
 * hero: skin or hero id, name, model, class sprite, star, evolution grade, level, experience with
 * its bar value and text, fight power and whether the hero is the leader.
 */
public class CurrentHeroData
{
    public int id;
    public string name;
    public string moder;
    public string profession;
    public int star;
    public int grade;
    public int lv;
    public int curExp;
    public int curExpMax;
    public float expSpr;
    public string expLab;
    public int fighting;
    public bool is_leader;
}
