/*
 * Shows a re-rolled equipment item's bonus stats one row at a time, then lets the player keep,
 * drop or re-roll them. Init looks up the item, draws its icon and builds propertyDic, which pairs
 * each stat id's saved value with its re-rolled value. SelectPropertyValue, MoveValueTo and the
 * iTween callbacks ValueMove and OverValueMove form a chain. Each row counts from its old value to
 * its new one, and the end of that row starts the next, with propertyIndex as the shared cursor.
 * The three buttons are wired only when the chain passes the last stat, and each one sends one
 * request and closes the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class ArtifactWashSaveWnd : MonoBehaviour
{
    public UnityEngine.Transform iconPar;
    public UILabel[] propertyName;
    private ArtifactProxy.EquipBase equipBase;
    public GameObject saveBtn;
    public GameObject cancelBtn;
    public GameObject encoreBtn;
    /// <summary>
    /// Holds the icon built by ShowIcon, and its current value is handed back to GetIconByKey on
    /// each call.
    /// </summary>
    private GameObject go;
    /// <summary>
    /// Wash type given to Init, sent back unchanged when the player re-rolls in MSGEncore.
    /// </summary>
    private int mtype;
    /// <summary>
    /// Row currently counting; the iTween callbacks receive no row number, so they read it from
    /// here.
    /// </summary>
    private int propertyIndex;
    /// <summary>
    /// Keyed by stat id; a key's position in Keys is also its row in propertyName.
    /// </summary>
    private Dictionary<uint, Property> propertyDic = new Dictionary<uint, Property>();
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// If artifactId is not in HeroArtifactDic, nothing is shown and the buttons are never wired,
    /// because only the end of the row chain wires them.
    /// </summary>
    public void Init(ulong artifactId,int type)
    {
        mtype = type;
        ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        if (artifactProxy.HeroArtifactDic.ContainsKey(artifactId))
        {
            equipBase = artifactProxy.HeroArtifactDic[artifactId];
            ShowIcon(equipBase);
            ShowProperty(equipBase);
        }
    }

    /// <summary>
    /// 显示icon信息
    /// </summary>
    void ShowIcon(ArtifactProxy.EquipBase info)
    {
        go = Game.GetResourceManager().GetIconByKey(go, info.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);
        go.transform.parent = iconPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        go.GetComponent<UIIconManager>().SetStar((int)info.ServerEquipInfo.dwStar, true);
        go.GetComponent<UIIconManager>().SetNewHeroLv((int)info.ServerEquipInfo.dwStrength);
    }

    void ShowProperty(ArtifactProxy.EquipBase info)
    {
        // Cleared so that a repeated call does not mix in stats from an earlier item.
        propertyDic.Clear();
        //臨時的
        for (int i = 0; i < info.ServerEquipInfo.vecSteelInfoTemp.Count; i++)
        {
            // Property is a struct, so an entry is replaced as a whole rather than edited in
            // place; a repeated id keeps only its last re-rolled value.
            if (propertyDic.ContainsKey(info.ServerEquipInfo.vecSteelInfoTemp[i].dwId))
            {
                Property property = new Property();
                property.nValue = info.ServerEquipInfo.vecSteelInfoTemp[i].dwCount;
                propertyDic[info.ServerEquipInfo.vecSteelInfoTemp[i].dwId] = property;
            }
            else
            {
                Property property = new Property();
                property.nValue = info.ServerEquipInfo.vecSteelInfoTemp[i].dwCount;
                propertyDic.Add(info.ServerEquipInfo.vecSteelInfoTemp[i].dwId, property);
            }
        }

        //最终的
        for (int j = 0; j < info.ServerEquipInfo.vecSteelInfo.Count; j++)
        {
            // Ids in both lists keep the new value from the first loop, and ids only in the saved
            // list get nValue 0. Example: new {3:120} and saved {3:100, 5:40} give 3→(c100, n120)
            // and 5→(c40, n0).
            if (propertyDic.ContainsKey(info.ServerEquipInfo.vecSteelInfo[j].dwId))
            {
                Property property = new Property();
                property.cValue = info.ServerEquipInfo.vecSteelInfo[j].dwCount;
                property.nValue = propertyDic[info.ServerEquipInfo.vecSteelInfo[j].dwId].nValue;
                propertyDic[info.ServerEquipInfo.vecSteelInfo[j].dwId] = property;
            }
            else
            {
                Property property = new Property();
                property.cValue = info.ServerEquipInfo.vecSteelInfo[j].dwCount;
                propertyDic.Add(info.ServerEquipInfo.vecSteelInfo[j].dwId, property);
            }
        }//End For

        // Starts the row chain at row 0.
        SelectPropertyValue(0);
    }

    void MoveValueTo(int nValue,int cValue,int index)
    {
        UILabel propertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[index].gameObject, "PropertyValue");
        // Green for a gain and red otherwise, so an unchanged value is also shown in red.
        if (nValue > cValue)
        {
            propertyValue.color = new Color32(35, 248, 10, 255);
        }
        else
        {
            propertyValue.color = new Color32(237, 8, 2, 255);
        }
        propertyName[index].gameObject.SetActive(true);

        // iTween counts from the old value to the new one over half a second, calling ValueMove on
        // this object at each step and OverValueMove at the end; OverValueMove ignores the string
        // parameter.
        Hashtable hash = new Hashtable();
        hash.Add("from", cValue);
        hash.Add("to", nValue);
        hash.Add("time", 0.5f);
        hash.Add("onupdate", "ValueMove");
        hash.Add("oncomplete", "OverValueMove");
        hash.Add("oncompleteparams", string.Format("{0},{1}", nValue, cValue));
        iTween.ValueTo(this.gameObject, hash);
    }

    //每一次property数值的
    void ValueMove(float value)
    {
        List<uint> keyList = new List<uint>(propertyDic.Keys);

        if (propertyIndex < propertyName.Length)
        {
            // Only the row at propertyIndex is written; the loop amounts to indexing that row
            // directly.
            for (int index = 0; index < propertyName.Length; index++)
            {
                if (index == propertyIndex)
                {
                    UILabel propertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[index].gameObject, "PropertyValue");
                    // [b] is NGUI bold markup, and value is the tweened number at this step.
                    propertyValue.text = string.Format("[b]{0}", value);
                    propertyName[index].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)keyList[index]).name);
                }
            }
        }
    }

    void OverValueMove(object value)
    {
        List<uint> keyList = new List<uint>(propertyDic.Keys);

        if (propertyIndex < propertyName.Length)
        {
            for (int index = 0; index < propertyName.Length; index++)
            {
                if (index == propertyIndex)
                {
                    UILabel propertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(propertyName[index].gameObject, "PropertyValue");
                    propertyName[index].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)keyList[index]).name);
                    // The branch keeps the uint subtraction from going negative. Example: c=100,
                    // n=120 shows 120(+20); c=40, n=0 shows 0(-40); equal values show (+0).
                    if (propertyDic[keyList[index]].cValue > propertyDic[keyList[index]].nValue)
                    {
                        propertyValue.text = string.Format("[b]{0}(-{1})", string.Format("[b]{0}", propertyDic[keyList[index]].nValue),
                            string.Format("[b]{0}", propertyDic[keyList[index]].cValue - propertyDic[keyList[index]].nValue));
                    }
                    else
                    {
                        propertyValue.text = string.Format("[b]{0}(+{1})", string.Format("[b]{0}", propertyDic[keyList[index]].nValue),
                            string.Format("[b]{0}", propertyDic[keyList[index]].nValue - propertyDic[keyList[index]].cValue));
                    }
                }
            }
        }
        // The end of one row's count starts the next row.
        SelectPropertyValue(propertyIndex + 1);
    }

    void SelectPropertyValue(int index)
    {
        propertyIndex = index;

        List<uint> keyList = new List<uint>(propertyDic.Keys);

        // Past the last stat or the last label row, including when propertyDic is empty, the
        // buttons are wired, so they respond only after all rows have finished.
        if (index < keyList.Count && index < propertyName.Length)
        {
            Property property = propertyDic[keyList[index]];
            MoveValueTo((int)property.nValue, (int)property.cValue, index);
        }
        else
        {
            UIEventListener.Get(saveBtn).onClick = MSGSave;//保存
            UIEventListener.Get(cancelBtn).onClick = MSGCancel;//放弃
            UIEventListener.Get(encoreBtn).onClick = MSGEncore;//继续洗练
        }
    }

    private void MSGSave(GameObject go)
    {
        NGReqEquipSaveWashProperty req= new NGReqEquipSaveWashProperty();
        // Save sends flag 1 and Cancel sends flag 2, both with the same temporary stat list; only
        // the flag differs.
        req.bySaveFlag= 1;
        req.qwEquipId = equipBase.ServerEquipInfo.qwEquipId;
        for (int i = 0; i < equipBase.ServerEquipInfo.vecSteelInfoTemp.Count; i++)
        {
            req.vecPropertyToSave.Add(equipBase.ServerEquipInfo.vecSteelInfoTemp[i]);
        }

        ArtifactProxy.SendReqSaveWashPro(req);
        // Closes through the UI manager by HeroArtifactSaveWashWnd.NAME rather than destroying
        // this object directly.
        Game.GetUIManager().CloseWnd(HeroArtifactSaveWashWnd.NAME, false);
    }

    private void MSGCancel(GameObject go)
    {
        NGReqEquipSaveWashProperty req = new NGReqEquipSaveWashProperty();
        req.bySaveFlag = 2;

        req.qwEquipId = equipBase.ServerEquipInfo.qwEquipId;
        for (int i = 0; i < equipBase.ServerEquipInfo.vecSteelInfoTemp.Count; i++)
        {
            req.vecPropertyToSave.Add(equipBase.ServerEquipInfo.vecSteelInfoTemp[i]);
        }

        ArtifactProxy.SendReqSaveWashPro(req);
        Game.GetUIManager().CloseWnd(HeroArtifactSaveWashWnd.NAME, false);
    }

    private void MSGEncore(GameObject go)
    {
        NGReqEquipWash req = new NGReqEquipWash();
        // Re-rolls with the same wash type that Init received.
        req.dwWashType = (uint)mtype;
        req.qwEquipId = equipBase.ServerEquipInfo.qwEquipId;


        ArtifactProxy.SendReqEquipWash(req);
        Game.GetUIManager().CloseWnd(HeroArtifactSaveWashWnd.NAME, false);
    }

    /// <summary>
    /// cValue holds the saved value and nValue the re-rolled one, as ShowProperty fills them.
    /// </summary>
    public struct Property
    {
        public uint cValue;
        public uint nValue;
    }
}//End Class
