/*
 * Permission toggle panel. Each button in btnS shows an open or closed sprite for one entry of a
 * bool list and flips that entry when clicked. SetJurisdictionData loads the list, sets every
 * sprite and shows the panel.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;
using System.Collections.Generic;

public class UI_JurisdictionWnd : MonoBehaviour
{
    public GameObject[] btnS;
    public GameObject closeBtn;
    List<bool> blList;
    // Use this for initialization
    void Start()
    {
        for(int i=0;i<btnS.Length;i++)
        {
            UIEventListener.Get(btnS[i]).onClick = new UIEventListener.VoidDelegate(this.MSGSet);
        }
        UIEventListener.Get(closeBtn).onClick = new UIEventListener.VoidDelegate(this.MSGClose);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetJurisdictionData( List<bool> bls )
    {
        // bls needs at least btnS.Length entries; entry i drives button i.
        blList = PublicFunction.Clone<List<bool>>(bls);
        for(int i=0;i<btnS.Length;i++)
        {
            UISprite temp = PublicFunction.GetComponentByLocalPath<UISprite>(btnS[i],"Sprite");
            if (blList[i])
            {
                temp.spriteName = "SG_UI_AIngame_Info_open";
               
            } else
            {
                temp.spriteName = "SG_UI_AIngame_Info_close";
            }
        }
        gameObject.SetActive(true);
    }

    void MSGSet(GameObject go)
    {
        int id = 0;
        // Buttons are matched to entries by name: a button named "3" toggles blList[2]. Names must
        // therefore be the numbers 1 up to the list length.
        int.TryParse(go.name,out id);
        UISprite temp = PublicFunction.GetComponentByLocalPath<UISprite>( go, "Sprite" );
        if (blList[id-1])
        {
            temp.spriteName = "SG_UI_AIngame_Info_close";
            blList[id - 1] = false;
        }
        else
        {
            temp.spriteName = "SG_UI_AIngame_Info_open";
            blList[id - 1] = true;
        }
    }

    void MSGClose(GameObject go)
    {
        var guildProxy = (Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy);
        // Closing only hides the panel.
        gameObject.SetActive(false);
    }
}
