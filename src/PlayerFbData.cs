/// <summary>
/// A Facebook player on the friends' leaderboard: profile, and the progress read from their scores.
/// </summary>
public class PlayerFbData
{
	public string id;
	public string firstName;
	public string lastName;
	public string profilePicUrl;
	public string cityID;
	public int playerLevel;
	public int levelReached;
	public int totalStarsEarned;
}
