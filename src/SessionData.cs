/// <summary>
/// One play session as SessionHandler keeps it in PlayerPrefs through JsonUtility: the start as
/// DateTime text and the length as TimeSpan text.
/// </summary>
[System.Serializable]
public class SessionData
{
	public string sessionStartTime;
	public string sessionLength;
}
