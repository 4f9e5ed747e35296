/*
 * Keeps an object active only during a yearly window, given as a day (x), a month (y) and a number
 * of days. IsOnPeriod checks both the window that starts this year and the one that started last
 * year. DaysRemaining reuses that check and counts the whole days left.
 */
using UnityEngine;
using System;

public class DateEnabled : MonoBehaviour {
    
    public Vector2 startDate;
    public int duration = 1;

    void Awake()
    {
        if(!DateEnabled.IsOnPeriod(startDate, duration))
        {
            this.gameObject.SetActive(false);
        }
    }

    public static bool IsOnPeriod(Vector2 startDate, int duration)
    {
        DateTime now = DateTime.Now;
        // An invalid day or month, such as 0 or 31 April, makes the DateTime constructor throw.
        DateTime startA = new DateTime(now.Year, (int)startDate.y, (int)startDate.x);
        // Example: with a start of 20 Dec and a duration of 20, on 5 Jan this year's window lies
        // ahead, but last year's window runs from 20 Dec to 9 Jan and matches.
        DateTime startB = new DateTime(now.Year - 1, (int)startDate.y, (int)startDate.x);
        DateTime endA = startA.AddDays(duration);
        DateTime endB = startB.AddDays(duration);

        //check date in first year
        if (now.Ticks > startA.Ticks && now.Ticks < endA.Ticks)
        {
            return true;
        }

        //check date in second year
        if (now.Ticks > startB.Ticks && now.Ticks < endB.Ticks)
        {
            return true;
        }

        return false;
    }

    public int DaysRemaining()
    {
        if(DateEnabled.IsOnPeriod(startDate, duration))
        {
            DateTime now = DateTime.Now;
            DateTime startA = new DateTime(now.Year, (int)startDate.y, (int)startDate.x);
            DateTime startB = new DateTime(now.Year - 1, (int)startDate.y, (int)startDate.x);
            DateTime endB = startB.AddDays(duration);
            DateTime endA = endB;

            if(now.Ticks > startA.Ticks)
            {
                endA = startA.AddDays(duration);
            }
            else
            {
                endB = startB.AddDays(duration);
            }
            // The cast truncates, so 2.9 days left is reported as 2.
            return (int)(endA - now).TotalDays;
        }
        return 0;
    }

}
