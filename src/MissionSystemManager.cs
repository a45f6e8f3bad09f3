/*
 * Plain data holders that Unity can serialize into inspector fields: twelve mission record classes
 * with identical fields that differ only in the enum type of missionIDs, plus a pair of
 * Transforms. None of these classes has behaviour; any change to progress, unlock or claim state
 * happens through their public fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Without Serializable, Unity would neither show nor save instances of these plain classes held in
/// a MonoBehaviour's fields.
/// </summary>
[Serializable]
public class Missions1
{
    /// <summary>
    /// Identifies the mission within set 1; the remaining fields carry its text, its two reward
    /// amounts and its progress and state.
    /// </summary>
    public Mission1Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    /// <summary>
    /// Progress and target are separate ints, so each record stores both where it stands and the
    /// goal it counts towards.
    /// </summary>
    public int currentProgress;
}

[Serializable]
public class Missions2
{
    public Mission2Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions3
{
    /// <summary>
    /// Mission3Ids is the enum that CheckMissionSet3 receives, as in the kitchen manager's
    /// dish-count check.
    /// </summary>
    public Mission3Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class StartMissionPosition
{
    /// <summary>
    /// One Transform per reward kind, matching the coins and xp fields of every mission record.
    /// </summary>
    public Transform coin;
    public Transform xp;
}

[Serializable]
public class Missions4
{
    /// <summary>
    /// Same layout as the earlier mission classes; a field added to one set but not the others
    /// makes the sets diverge.
    /// </summary>
    public Mission4Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions5
{
    /// <summary>
    /// Only the enum type differs from the other sets, which keeps IDs of different sets from being
    /// mixed up at compile time.
    /// </summary>
    public Mission5Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions6
{
    /// <summary>
    /// Set 6 follows the same field order, so inspector data for it looks like every other set.
    /// </summary>
    public Mission6Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions7
{
    /// <summary>
    /// Same layout; the enum type alone marks this as set 7.
    /// </summary>
    public Mission7Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions8
{
    /// <summary>
    /// Same layout; the enum type alone marks this as set 8.
    /// </summary>
    public Mission8Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions9
{
    /// <summary>
    /// Same layout; the enum type alone marks this as set 9.
    /// </summary>
    public Mission9Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions10
{
    /// <summary>
    /// Same layout; the enum type alone marks this as set 10.
    /// </summary>
    public Mission10Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions11
{
    /// <summary>
    /// Same layout; the enum type alone marks this as set 11.
    /// </summary>
    public Mission11Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}

[Serializable]
public class Missions12
{
    /// <summary>
    /// Last set, with the same fields; its enum type alone marks it as set 12.
    /// </summary>
    public Mission12Ids missionIDs;
    public string title;
    public string description;
    public int xp;
    public int coins;
    public int targetProgress;
    public int cheatValue;
    public bool isUnlocked;
    public bool isClaimed;
    public int currentProgress;
}
