using System.Collections.Generic;

/// <summary>
/// The app's Facebook scores as AddingBox reads them: the players best first, and the signed-in
/// player's 1-based rank (0 when absent).
/// </summary>
public class FBLeaderboard
{
	public class User
	{
		public User(int rank, string name, int score, string pictureUrl)
		{
			Rank = rank;
			Name = name;
			Score = score;
			ProfilePictureURL = pictureUrl;
		}

		public int Rank { get; private set; }
		public string Name { get; private set; }
		public int Score { get; private set; }
		public string ProfilePictureURL { get; private set; }
	}

	public FBLeaderboard(int myRank, List<User> scores)
	{
		MyRank = myRank;
		Scores = scores;
	}

	public int MyRank { get; private set; }
	public List<User> Scores { get; private set; }
}
