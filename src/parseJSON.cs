/// <summary>
/// Holds one player's ID, name, rank and score, all as strings.
/// </summary>
public class parseJSON {
	public parseJSON() {
	}
	
	public string playerID;
	public string playerName;
	public string playerRank;
	public string playerScore;

}
