/*
 * Shows resource preloading progress. On open it finds its component, clears the description and
 * sends a notification asking for the update meta file. Later, the resource-update and
 * atlas-update begin notifications each show the slider and set it to a fixed step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using System;
using CALNEREN.Patterns;

public class PreResLoadWnd : BaseWnd
{
    public static string NAME = "PreResLoadWnd";

    /// <summary>
    /// Fixed slider positions, not worked out from any download size: the resource phase shows 0.4
    /// and the atlas phase 0.6.
    /// </summary>
    private float RES_UPDATE_PROGRESS = 0.4f;
    private float RES_ATLAS_PROGRESS = 0.6f;

    // Attribute
    private PreResLoadWndComponent mPreResLoadWndComp;

    // logic property
    private List<int> mListNotification = new List<int>()
    {
        NotificationNames.NTF_RES_UPDATE_BEGIN, NotificationNames.NTF_ATLAS_UPDATE_BEGIN
    };
    //override
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == NotificationNames.NTF_RES_UPDATE_BEGIN)
        {
            SetSliderActive(true);

			float value = RES_UPDATE_PROGRESS;
			mPreResLoadWndComp.slider.value = value;
        }

        if (notification.ID == NotificationNames.NTF_ATLAS_UPDATE_BEGIN)
        {
            SetSliderActive(true);

			float value = RES_ATLAS_PROGRESS;
			mPreResLoadWndComp.slider.value = value;
        }
    }

    override public IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    override protected void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // 取得Component
        mPreResLoadWndComp = WndRootGameobject.GetComponent<PreResLoadWndComponent>();

        // Cleared before the request is sent, so no earlier text stays visible.
        SetUpdateDescLabel(string.Empty);
        
        // Sent only after mPreResLoadWndComp is set, because the notification handlers write to
        // its slider.
        this.SendNotification (NotificationNames.NTF_GET_PRE_LOAD_RES_UPDATE_META_FILE);
    }
    // ui action
    public void SetSliderActive(bool active)
    {
        mPreResLoadWndComp.slider.gameObject.SetActive(active);
    }

    override protected void OnClose()
    {
        base.OnClose();
    }

    // logic action

    public void SetUpdateDescLabel(string text)
    {
        mPreResLoadWndComp.updateDescLabel.text = text;
    }
}
