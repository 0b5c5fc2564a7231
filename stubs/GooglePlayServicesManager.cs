// Stand-in for the leaderboard sign-in service script: prints the score it would post. No sign-in
// and no network.
using UnityEngine;

public class GooglePlayServicesManager : MonoBehaviour
{
	public static GooglePlayServicesManager _instance;

	void Awake ()
	{
		_instance = this;
	}

	public void PostScoreOnLeaderBoard (long score)
	{
		Debug.Log ("[leaderboard] score posted: " + score);
	}
}
