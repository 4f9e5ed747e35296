/*
 * Schedules and clears local notifications through the Android native bridge, converting each
 * DateTime to whole seconds since the Unix epoch.
 */
using UnityEngine;
using System;

public class AVNotificationsManagerAndroid : AVNotificationsManager
{
    public AVNotificationsManagerAndroid() 
    {
		
    }

    public override void CancelNotifications()
    {
        AVAndroidInterface.Notification.ClearNotifications();

    }

    public override void SetNotification(int id, DateTime when, string title, string contents)
    {
		// The cast drops the fraction, so 100.9 seconds becomes 100.
		int time = (int) GetTime(when);
	 
        AVAndroidInterface.Notification.StartNotification(time, title, contents,id);
    }

    public override bool IsAppInstalled(string androidPackage, string iOSAppId)
    {
        return AVAndroidInterface.IsAppInstalled(androidPackage);
    }

    double GetTime (DateTime when)
    {
        // Subtraction ignores DateTime.Kind, so the clock value of when is counted as given; one
        // minute forty seconds past the epoch gives 100.
        return (when-new DateTime(1970,1,1,0,0,0)).TotalSeconds;
    }


}
