/*
 * Shows or hides a troop badge on this GameObject. ShowArms first hides the child "Sprite" through
 * CloseArmsBattle. Then, only if the player's level reaches a threshold read from role base entry
 * 238, it sets the child "Case" sprite from the arms record for the given type and level.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class BloodArms : MonoBehaviour
{
    /// <summary>
    /// The numeric values are cast to int and used as the arms type id in the lookup, so Bow is
    /// passed as 3.
    /// </summary>
    public enum BloodArmsType
    { 
        Null = 0,
        Gun, //枪
        Cavalry, //骑
        Bow, //弓
    }

    public enum BloodArmsRestraint
    { 
        Null = 0,
        Suppressed, //克
        BeSuppressed, //被克
    }
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowArms(BloodArmsType type, uint armslv)
    {
        UISprite caseSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Case");
        PlayerProxy MyPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        CloseArmsBattle();
        // The threshold is parsed on every call, and int.Parse throws if the stored text is not an
        // integer.
        int armsOpenLv = int.Parse(((DBStore)DBStore.instance).RoleBaseDic()[238].Value);
        if (caseSprite != null && MyPlayerProxy != null && MyPlayerProxy.playerBaseInfo != null && MyPlayerProxy.playerBaseInfo.level >= armsOpenLv)
        {
            caseSprite.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

            Arms arms = null;
            // At level zero the lookup is skipped, and the branch below hides the badge anyway.
            if (armslv > 0)
            {
                arms = ((DBStore)DBStore.instance).getArmsbyTypeAndLevel((int)type, (int)armslv);
            }

            // The three types behave alike, and a missing record keeps the previous sprite name
            // but still shows the badge.
            if (type == 0 || armslv <= 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                if (type == BloodArmsType.Gun)
                {
                    if (arms != null)
                        caseSprite.spriteName = arms.ArmIconFight;
                    gameObject.SetActive(true);
                }
                else if (type == BloodArmsType.Cavalry)
                {
                    if (arms != null)
                        caseSprite.spriteName = arms.ArmIconFight;
                    gameObject.SetActive(true);
                }
                else if (type == BloodArmsType.Bow)
                {
                    if (arms != null)
                        caseSprite.spriteName = arms.ArmIconFight;
                    gameObject.SetActive(true);
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void ShowArmsBattle(BloodArmsRestraint restraint)
    {
    }
  

    /// <summary>
    /// Hides only the "Sprite" child and leaves the badge itself visible.
    /// </summary>
    public void CloseArmsBattle()
    {
        UISprite arms = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Sprite");
        if (arms != null)
        {
            arms.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("Not find UISprite in " + gameObject.name);
        }
    }
}
