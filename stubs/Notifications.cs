// Stands in for the Simple Android Notifications plug-in: reminders are kept in a list, not posted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell, Message, Star }

    public static class NotificationManager
    {
        public static readonly List<(TimeSpan delay, string title, string message)> pending = new List<(TimeSpan, string, string)>();

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            pending.Add((delay, title, message));
        }

        public static void CancelAll() { pending.Clear(); }
    }
}
