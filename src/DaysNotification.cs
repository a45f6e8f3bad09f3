/*
 * Serializable record tying a day number to a notification's name, title, message, image name and
 * id.
 */
using System;
using Amazon.MobileAnalytics;
using Facebook.Unity;
using Firebase;
using Firebase.Analytics;
using Firebase.Messaging;
using UnityEngine;

[Serializable]
public class DaysNotification
{
    public int day;
    public string notificationName, notificationTitle, notificationMessage, notificationImageName, notificationId;
}
