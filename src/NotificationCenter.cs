using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Passes named notifications to the GameObjects that observe them. The one center lives on a
/// GameObject of its own, made on first use and made again after a scene load.
/// </summary>
public class NotificationCenter : MonoBehaviour
{
    private static NotificationCenter defaultCenter;
    private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter()
    {
        if (defaultCenter == null)
        {
            defaultCenter = new GameObject("Default Notification Center").AddComponent<NotificationCenter>();
        }
        return defaultCenter;
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        observers[name].Add(observer);
    }

    /// <summary>
    /// Sends the message name to the GameObject of each observer of that name that still lives.
    /// </summary>
    public void PostNotification(Component sender, string name)
    {
        if (!observers.ContainsKey(name))
        {
            return;
        }
        foreach (Component observer in observers[name].ToArray())
        {
            if (observer != null)
            {
                observer.gameObject.SendMessage(name);
            }
        }
    }
}
