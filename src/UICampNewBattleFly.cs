/*
 * Shows queued battle messages one at a time: every 1.15 s the head of the paired string and icon
 * lists becomes a labelled clone of the Main/UpDown template with a hero icon. Each clone is
 * destroyed after 3.6 s, so up to four can be on screen at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICampNewBattleFly : MonoBehaviour
{
    public HRSceneCampNewBattleWndComponent mHRSceneCampNewBattleWndComponent;

    GameObject CloneObj;

    /// <summary>
    /// Other code fills these lists in pairs; they must stay the same length because the head of
    /// each is read and removed together.
    /// </summary>
    public List<string> mStringList = new List<string>();
    public List<int> mIconList = new List<int>();

    void Start()
    {
        mStringList.Clear();
        mIconList.Clear();
        CloneObj = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Main/UpDown").gameObject;

        InvokeRepeating("oneOneRun", 0.0f, 1.15f);
    }

    void Update()
    {
    }


    void oneOneRun()
    {
        if (mStringList.Count > 0)
        {
            StarFlyObj(mStringList[0], mIconList[0]);
        }
    }


    void StarFlyObj(string str, int heroid)
    {
        GameObject pMemberObj = GameObject.Instantiate(CloneObj.gameObject);
        pMemberObj.transform.parent = CloneObj.transform.parent;
        pMemberObj.transform.localScale = CloneObj.transform.localScale;
        pMemberObj.transform.localPosition = CloneObj.transform.localPosition;

        pMemberObj.gameObject.SetActive(true);

        Destroy(pMemberObj, 3.6f);

        PublicFunction.GetComponentByLocalPath<UILabel>(pMemberObj.gameObject, "LeftRight/label").text = str;
        // The icon's collider is turned off so a flying message takes no clicks.
        mHRSceneCampNewBattleWndComponent.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(pMemberObj.gameObject, "LeftRight/Icon").gameObject, heroid, 35, 0, IconType.HeroIcon, 0).GetComponent<BoxCollider>().enabled = false;

        mStringList.RemoveAt(0);
        mIconList.RemoveAt(0);
    }

}
