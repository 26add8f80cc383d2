/*
 * Holds the level and combat requirement steppers for guild joining. Each counter moves one step
 * at a time between 1 and 30. The label is refilled with the PlayerLv of the qualification row at
 * that step.
 */
using UnityEngine;
using SanGuo.DB;

public class GuildConditionInstall : MonoBehaviour {

    public GameObject levelUp;
    public GameObject levelUn;
    public UILabel level;
    public UILabel combat;
    public GameObject combatUp;
    public GameObject combatUn;
    public UIToggle autoAgree;

    /// <summary>
    /// Both start at 0, so the first Up gives step 1. Un does nothing until a counter exceeds 1.
    /// </summary>
    private int levelSum = 0;
    private int combatSum = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// At 30 the press is ignored. Otherwise the counter rises and the label shows that row's
    /// PlayerLv.
    /// </summary>
    void MSGLevelUp(GameObject go)
    {
        if (levelSum < 30)
        {
            ++levelSum;

            GuildQualifiction gqf = DBStore.instance.getGuildQualifiction(levelSum);
            level.text = gqf.PlayerLv.ToString();
        }
    }

    void MSGLevelUn(GameObject go)
    {
        if (levelSum > 1)
        {
            --levelSum;
            GuildQualifiction gqf = DBStore.instance.getGuildQualifiction(levelSum);
            level.text = gqf.PlayerLv.ToString();
        }
    }

    /// <summary>
    /// Combat uses the same qualification table and PlayerLv column as level, so it shows the same
    /// numbers at equal steps.
    /// </summary>
    void MSGCombatUp(GameObject go)
    {
        if (combatSum < 30)
        {
            ++combatSum;

            GuildQualifiction gqf = DBStore.instance.getGuildQualifiction(combatSum);
            combat.text = gqf.PlayerLv.ToString();
        }
    }

    void MSGCombatUn(GameObject go)
    {
        if (combatSum > 1)
        {
            --combatSum;
            GuildQualifiction gqf = DBStore.instance.getGuildQualifiction(combatSum);
            combat.text = gqf.PlayerLv.ToString();
        }
    }
}
