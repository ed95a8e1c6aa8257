using UnityEngine;

/// <summary>
/// Saved progress: the highest unlocked map, the stars won on each map, the map picked to play and
/// the score sent to Facebook.
/// </summary>
public static class GameState {

	public static int GetMapMax()
	{
		return PlayerPrefs.GetInt ("MapMax", 1);
	}
	public static void SetMapMax(int map)
	{
		PlayerPrefs.SetInt ("MapMax", map);
	}
	public static int GetStar(int map)
	{
		return PlayerPrefs.GetInt ("Star" + map, 0);
	}
	public static void SetMapTarget(int map)
	{
		PlayerPrefs.SetInt ("MapTarget", map);
	}
	public static int GetMapTarget()
	{
		return PlayerPrefs.GetInt ("MapTarget", 1);
	}
	public static void SetUserScore(int score)
	{
		PlayerPrefs.SetInt ("UserScore", score);
	}
	public static int GetUserScore()
	{
		return PlayerPrefs.GetInt ("UserScore", 0);
	}
}
