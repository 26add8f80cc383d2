/*
 * One row of the mail list. ShowMailItem picks a gift sprite for mails with attachments and a
 * message sprite otherwise, each with its own width. Only server mails get text. A template-tagged
 * mail decodes an NGTMailTemplate from info and takes its sender and title from the Email row of
 * its template id; any other decodes an NGTMailText. The date is server time converted to local
 * time, and mailInfo and mailIndex are read by the list's click handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerMailItemComponent : MonoBehaviour
{

    public UISprite background;
    public UISprite themeSpr;
    public UILabel date;       
    public UILabel theme;       
    public UILabel senderName;       

    public NGTMailEntity mailInfo;
    public int mailIndex;
	// Use this for initialization
	void Start () 
    {	
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
	
    public void ShowMailItem(NGTMailEntity item,int index)
    {
        this.mailIndex = index;
        if (item.attachs == null|| item.attachs.Count == 0)
        {
            themeSpr.spriteName = "SG_UI_BMail_MESSAGE";
            this.themeSpr.width = 70;
        }
        else
        {
            themeSpr.spriteName = "SG_UI_BMail_GIFT";
           this.themeSpr.width = 54;
        }
        mailInfo = item;
        if (item.type == (int)MailProxy.MailType.eSystem)
        {
            // Template mails are marked by the Mailtag_Template bit in tag; other bits play no
            // part here.
            if ((item.tag & (uint)MailProxy.MailTag.eTemplate) != 0)
            {
                NGTMailTemplate TemplatInfo = new NGTMailTemplate();
                CommonFunc.ReadMSGByStream(TemplatInfo, item.info);
                Email Template = DBStore.instance.getEmail(TemplatInfo.templateID);
                List<NGTMailParameter> parameters = TemplatInfo.parameters;
                if (Template != null)
                {
                    senderName.text = "[b]" + Game.GetLanguageByKey(Template.SenderName);
                    theme.text = "[b]" + Game.GetLanguageByKey(Template.Titile);
                }
            }
            else
            {
                NGTMailText messInfo = new NGTMailText();
                CommonFunc.ReadMSGByStream(messInfo, item.info);
                senderName.text = "[b]" + Game.GetLanguageByKey(messInfo.senderName);
                theme.text = "[b]" + Game.GetLanguageByKey(messInfo.title);
            }

            System.DateTime dt = CommonDefine.SeverTimeCDate(item.time);
            dt = dt.ToLocalTime();
            // Shown as a four-digit year, month and day separated by slashes.
            date.text = "[b]" + dt.ToString("yyyy/MM/dd");
        }
    }
	
}
