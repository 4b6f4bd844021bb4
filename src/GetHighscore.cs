/*
 * Finds the entry in a leaderboard reply whose playerID equals StaticValue.userID and raises
 * StaticValue.highscore to that score if it beats the stored one.
 */
using UnityEngine;

public class GetHighscore : MonoBehaviour {
	
	public LeaderDataResponseEntity leaderBoardDataList = new LeaderDataResponseEntity();

	public void GetHighscoreData (LeaderDataResponseEntity leaderBoardDataList) {
		for (int i = 0; i < leaderBoardDataList.players.Length; i++) {
			if (StaticValue.userID == leaderBoardDataList.players[i].playerID) {
				Debug.Log("highscore is : "+leaderBoardDataList.players[i].playerScore);
				// int.Parse throws on non-numeric text. For example, a stored 120 and a server
				// value of "150" gives 150.
				StaticValue.highscore = System.Math.Max(StaticValue.getHighScore(), int.Parse(leaderBoardDataList.players[i].playerScore));
			}
		}
		Debug.Log("my size : "+leaderBoardDataList.players.Length);
	}
}
