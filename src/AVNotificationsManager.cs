using UnityEngine;
using System;

public abstract class AVNotificationsManager : MonoBehaviour
{
    protected AVNotificationsManager() { }

    public static AVNotificationsManager m_Instance;
    public static AVNotificationsManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
#if (UNITY_ANDROID && !UNITY_EDITOR)
				
				m_Instance =  new GameObject().AddComponent<AVNotificationsManagerAndroid>();
				m_Instance.gameObject.name = "AVNotificationManager";
				DontDestroyOnLoad(m_Instance.gameObject);

#elif UNITY_EDITOR
                Debug.Log("AVNotificationsmanager empty class");
                m_Instance = new GameObject().AddComponent<AVNotificationsManagerEditor>();
                m_Instance.gameObject.name = "AVNotificationManager";
                DontDestroyOnLoad(m_Instance.gameObject);
#elif (UNITY_IPHONE||UNITY_IOS)
                Debug.Log("AVNotificationsmanager empty class");
                m_Instance = new GameObject().AddComponent<AVNotificationsManageriOS>();
                m_Instance.gameObject.name = "AVNotificationManager";
                DontDestroyOnLoad(m_Instance.gameObject);
#else
                Debug.Log("AVNotificationsmanager empty class");
                m_Instance = new GameObject().AddComponent<AVNotificationsManagerEditor>();
                m_Instance.gameObject.name = "AVNotificationManager";
                DontDestroyOnLoad(m_Instance.gameObject);
#endif
            }
            return m_Instance;
        }
    }

    public abstract void CancelNotifications();

    public abstract void SetNotification(int id, DateTime when, string title, string contents);

    public virtual bool IsAppInstalled(string androidPackage, string iOSAppId) { return false; }

    public virtual void RequestNotificationPermission() {}
}
