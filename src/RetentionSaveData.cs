using UnityEngine;
using System;

public static class RetentionSaveData
{
    /// <summary>
    /// Stored as SaveData stores its dates; with none stored the gift is ready now.
    /// </summary>
    public static DateTime GetNextGiftTime()
    {
        DateTime date;
        if (DateTime.TryParse(PlayerPrefs.GetString("NextGiftTime"), out date))
        {
            return date;
        }
        return DateTime.Now;
    }
}
