/*
 * Overrides cancel, schedule and permission requests with empty bodies, so none of them has any
 * effect; IsAppInstalled keeps the base result of false.
 */
using UnityEngine;
using System;

public class AVNotificationsManageriOS : AVNotificationsManager
{
  public AVNotificationsManageriOS() 
  {
		
  }

  public override void CancelNotifications()
  {
  }

  public override void SetNotification(int id, DateTime when, string title, string contents)
  {
  }

  public override void RequestNotificationPermission() {
  }
}
