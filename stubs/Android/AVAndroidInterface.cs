// Stand-in for the game's Android plug-in and the device behind it: game services, notifications,
// billing, a native dialog and installed apps, kept as state that the host and tests read and set.
// The device answers the game as the plug-in does: by a message to a GameObject found by name.
using System.Collections.Generic;
using UnityEngine;

public static class AVAndroidInterface
{
    // Packages the host or a test says are installed; none by default.
    public static HashSet<string> InstalledApps = new HashSet<string>();

    public static bool IsAppInstalled(string package)
    {
        return InstalledApps.Contains(package);
    }

    // Clears every state below (for tests).
    public static void Reset()
    {
        InstalledApps.Clear();
        GameServices.signedIn = false;
        GameServices.Unlocked.Clear();
        GameServices.Increments.Clear();
        GameServices.Scores.Clear();
        Notification.Scheduled.Clear();
        Billing.AnswerPaid = false;
        Billing.Paid.Clear();
        Dialog.IsOpen = false;
        Dialog.Title = null;
        Dialog.Message = null;
        Dialog.receiver = null;
        Dialog.method = null;
    }

    // A message to a receiver that is not there is lost, as on the device.
    static void Send(string receiver, string method, string arg)
    {
        if (string.IsNullOrEmpty(receiver)) return;
        GameObject target = GameObject.Find(receiver);
        if (target != null) target.SendMessage(method, arg);
    }

    public static class GameServices
    {
        internal static bool signedIn;
        public static HashSet<string> Unlocked = new HashSet<string>();
        public static Dictionary<string, int> Increments = new Dictionary<string, int>();
        public static Dictionary<string, float> Scores = new Dictionary<string, float>();

        public static void SignIn()
        {
            signedIn = true;
            Debug.Log("GameServices.SignIn");
        }

        public static void SignOut()
        {
            signedIn = false;
        }

        public static bool IsSignedIn()
        {
            return signedIn;
        }

        public static void UnlockAchievement(string id)
        {
            Unlocked.Add(id);
            Debug.Log("GameServices.UnlockAchievement " + id);
        }

        // Adds up the increments of each achievement.
        public static void IncrementAchievement(string id, int value)
        {
            int sum;
            Increments.TryGetValue(id, out sum);
            Increments[id] = sum + value;
        }

        // Keeps the last score posted to each leaderboard.
        public static void UpdateLeaderboard(string id, float score)
        {
            Scores[id] = score;
        }

        public static void ShowAchievements()
        {
            Debug.Log("GameServices.ShowAchievements");
        }

        public static void ShowLeaderboards()
        {
            Debug.Log("GameServices.ShowLeaderboards");
        }

        public static void ShowLeaderboard(string id)
        {
            Debug.Log("GameServices.ShowLeaderboard " + id);
        }
    }

    public static class Notification
    {
        // By id: time in seconds since 1970, title, text.
        public static Dictionary<int, (int time, string title, string text)> Scheduled = new Dictionary<int, (int time, string title, string text)>();

        // The same id replaces the one scheduled before.
        public static void StartNotification(int secondsSince1970, string title, string text, int id)
        {
            Debug.Log("Notification.StartNotification " + id + " at " + secondsSince1970 + ": " + title + " - " + text);
            Scheduled[id] = (secondsSince1970, title, text);
        }

        public static void ClearNotifications()
        {
            Debug.Log("Notification.ClearNotifications");
            Scheduled.Clear();
        }
    }

    // Answers the GameObject named "AVInAppUnity". Unpaid unless a test sets AnswerPaid.
    public static class Billing
    {
        public static bool AnswerPaid;
        // The skus paid for, handed back by RestorePurchases.
        public static HashSet<string> Paid = new HashSet<string>();

        public static void RequestPurchase(string sku)
        {
            if (!AnswerPaid)
            {
                Send("AVInAppUnity", "PurchaseFailed", "unpaid");
                return;
            }
            Paid.Add(sku);
            Send("AVInAppUnity", "PurchaseNotification", sku);
        }

        public static void RestorePurchases()
        {
            foreach (string sku in new List<string>(Paid))
            {
                Send("AVInAppUnity", "PurchaseRestoreNotification", sku);
            }
        }

        // The store gives no prices here.
        public static void RequestPrices(string[] skus)
        {
        }
    }

    // One native dialog, open until the host answers it.
    public static class Dialog
    {
        public static bool IsOpen;
        public static string Title;
        public static string Message;
        internal static string receiver;
        internal static string method;

        public static void ShowMessage(string title, string msg, string receiver, string method)
        {
            Open("Dialog (message) ", title, msg, receiver, method);
        }

        public static void ShowYesNo(string title, string msg, string receiver, string method)
        {
            Open("Dialog (yes/no) ", title, msg, receiver, method);
        }

        static void Open(string kind, string title, string msg, string receiver, string method)
        {
            Debug.Log(kind + title + ": " + msg);
            IsOpen = true;
            Title = title;
            Message = msg;
            Dialog.receiver = receiver;
            Dialog.method = method;
        }

        // "yes" answers "true", "no" answers "false", "ok" answers "ok"; closes the dialog first.
        public static void Answer(string answer)
        {
            if (!IsOpen) return;
            IsOpen = false;
            Send(receiver, method, answer == "yes" ? "true" : answer == "no" ? "false" : "ok");
        }
    }
}
