/*
 * Accepts cancel and schedule requests and ignores them, so no notification is ever set or
 * cleared.
 */
using UnityEngine;
using System;

public class AVNotificationsManagerEditor : AVNotificationsManager
{
    public AVNotificationsManagerEditor() 
    {
		
    }

    public override void CancelNotifications()
    {

    }

    public override void SetNotification(int id, DateTime when, string title, string contents)
    {
    }


}
